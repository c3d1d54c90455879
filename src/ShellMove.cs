/*
 * Moves a shell sideways at 3 units per second while Playing. It heads right if it spawned at
 * negative local x and left if at positive local x. It destroys itself once local x passes 5.7 or
 * -6.5.
 */
using UnityEngine;

public class ShellMove : MonoBehaviour
{
    private float speed;
    // Start is called before the first frame update
    void Start()
    {
        // At a local x of exactly 0 neither branch runs and speed stays 0, so the shell never
        // moves.
        if (transform.localPosition.x<0)
        {
            speed = 3f;
        }
        if (transform.localPosition.x > 0)
        {
            speed = -3f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfoManager._instance.gamestate==GameState.Playing)
        {
            transform.Translate(Vector2.right * speed * Time.deltaTime);
            if (transform.localPosition.x > 5.7f)
            {
                Destroy(this.gameObject);
            }
            if (transform.localPosition.x < -6.5f)
            {
                Destroy(this.gameObject);
            }
        }
        
    }
}
