/*
 * Makes an obstacle harder as GameInfoManager romnum rises, and stops the rom3 controller when a
 * collider tagged whell touches it. From romnum 6 on, objects tagged u get the other object shown,
 * a reshaped collider and a stored home x. From romnum 9 on, they patrol left and right.
 */
using UnityEngine;

public class SadRomdem : MonoBehaviour
{
    public GameObject other;
    public GameObject other1;
    public float speed;
    public float xmin;
    public float xmax;
    public GameObject ground;
    private float xset;
    public GameObject rom3;
    // Use this for initialization
    void Start()
    {
        // Integer division is used, so romnum / 3 > 1 first holds at romnum 6, and the Update test
        // (> 2) first holds at 9.
        if (GameInfoManager._instance.romnum / 3 > 1&&gameObject.tag=="u")
        {
            other.SetActive(true);

            GetComponent<BoxCollider2D>().size = new Vector2(0.7f, 0.8f);
            GetComponent<BoxCollider2D>().offset = new Vector2(0.12f, -0.2f);
            xset = transform.localPosition.x;
            speed = 1.1f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {
            if (GameInfoManager._instance.romnum / 3 > 2 && gameObject.tag == "u")
            {
                // Moves back and forth between xset - xmin and xset + xmax at 1.1 units per
                // second, reversing only after a bound has been passed.
                if (transform.localPosition.x < xset - xmin)
                {
                    speed = 1.1f;
                }
                if (transform.localPosition.x > xset + xmax)
                {
                    speed = -1.1f;
                }
                transform.Translate(Vector2.right * speed * Time.deltaTime);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Here other is the collider parameter, not the field of the same name. The whell's parent
        // is tilted to 36 degrees and pushed up, and both colliders are switched off so this fires
        // once.
        if (other.tag == "whell")
        {
            rom3.GetComponent<PlayerControlRom3>().enabled = false;
            other.transform.parent.transform.eulerAngles = new Vector3(0, 0, 36);
            other.transform.parent.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 4);
            GetComponent<BoxCollider2D>().enabled = false;
            ground.GetComponent<BoxCollider2D>().enabled = false;
        }

    }
}
