/*
 * Spawns the nextlevel prefab at endp's position and rotation each time an object tagged Player
 * enters.
 */
using UnityEngine;

public class TriggerEnterLevel3 : MonoBehaviour
{
    public GameObject endp;//装载角色的位置
    public GameObject nextlevel;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Instantiate(nextlevel, endp.transform.position, endp.transform.rotation);
        }
    }
}
