using UnityEngine;

/// <summary>
/// Bubble that rises at 3 units per second and is removed above local y 3.77.
/// </summary>
public class Paodes : MonoBehaviour
{
    private float speed = 3;

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.up * speed * Time.deltaTime);
        if (transform.localPosition.y > 3.77f)
        {
            Destroy(gameObject);
        }
    }

}
