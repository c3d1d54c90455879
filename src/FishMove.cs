/*
 * When a collider tagged Shark enters its trigger, this object is removed and the pao prefab is
 * spawned at its position and rotation.
 */
using UnityEngine;

public class FishMove : MonoBehaviour
{
    public GameObject pao;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Shark")
        {
            Destroy(gameObject);
            Instantiate(pao, transform.position, transform.rotation);
        }
    }
}
