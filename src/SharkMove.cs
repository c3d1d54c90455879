/*
 * Moves a shark right at 2 units per second and alternates dives and rises for short spells,
 * freezing whenever the game is not Playing. Past x 38.5 it drops its collider, climbs away at (2,
 * 3), and destroys itself above y 3.1.
 */
using UnityEngine;

public class SharkMove : MonoBehaviour
{
    private float timer1;
    private float timer2;
    private bool isturn;
    private float speed = 2;
    // Use this for initialization
    void Start()
    {
        // From the second room on, the shark is drawn at a smaller scale.
        if (GameInfoManager._instance.romnum > 1)
        {
            transform.localScale = new Vector3(0.007f, 0.007f, 1);
        }
        // Integer Random.Range excludes the maximum, so timer1 starts at 2 or 3 seconds and timer2
        // is always 1.
        timer1 = Random.Range(2, 4);
        timer2 = Random.Range(1, 2);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {
            timer1 -= Time.deltaTime;
            if (timer1 < 0)
            {
                // isturn starts false, so the first move is a dive. It flips after each spell, so
                // dives and rises alternate, each separated by a cruise of 1 or 2 seconds.
                if (isturn)
                {
                    SharkUp();
                }
                else
                {
                    SharkDown();
                }
                timer2 -= Time.deltaTime;
                if (timer2 < 0)
                {
                    timer1 = Random.Range(1, 3);
                    timer2 = Random.Range(1, 2);
                    isturn = !isturn;
                }
            }
            else
            {
                GetComponent<Rigidbody2D>().velocity = Vector2.right * speed;
            }
            if (transform.localPosition.x > 38.5f)
            {
                GetComponent<BoxCollider2D>().enabled = false;
                GetComponent<Rigidbody2D>().velocity = new Vector2(2, 3);
                if (transform.localPosition.y > 3.1f)
                {
                    Destroy(gameObject);
                }

            }
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }

    }
    void SharkUp()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(2, 2);
        // The rise levels off above y -1 and the dive levels off below -3.6, while the spell timer
        // keeps running.
        if (transform.localPosition.y > -1)
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.right * speed;
        }
    }
    void SharkDown()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(2, -2);
        if (transform.localPosition.y < -3.6f)
        {
            GetComponent<Rigidbody2D>().velocity = Vector2.right * speed;
        }

    }

}
