/*
 * Moves an object upward at speed units per second and wraps it from local y above 0.11 back to
 * -3.7, so it loops endlessly.
 */
using UnityEngine;

public class PaoMove : MonoBehaviour
{
    //气泡上升到顶部后回到底部，形成流动感
    public float speed;

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.up * speed*Time.deltaTime);
        if(transform.localPosition.y > 0.11f)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -3.7f, transform.localPosition.z);
        }
    }
}
