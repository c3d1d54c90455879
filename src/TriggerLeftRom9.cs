/*
 * Exit trigger of the shark room. It flags R9 for removal, and for the Player tag it switches off
 * PlayerControlRom7 and lifts the player with gravity -2. Two flags then run Update in stages:
 * isleft1 throws the player forward and restores gravity once above the trigger, and isleft waits
 * for landing to hand back control and the run animation.
 */
using UnityEngine;

public class TriggerLeftRom9 : MonoBehaviour
{
    public GameObject rom7;
    public GameObject R9;
    private GameObject player;
    private bool isleft;
    private bool isleft1;
    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Player");

    }

    // Update is called once per frame
    void Update()
    {
        // Runs once per entry: after the rise carries the player above the trigger, a (3, -0.5)
        // push and gravity 2 bring it down.
        if (player.transform.position.y > transform.position.y && isleft1)
        {
            player.GetComponent<Rigidbody2D>().velocity = new Vector2(3, -0.5f);
            player.GetComponent<Rigidbody2D>().gravityScale = 2;
            isleft1 = false;

        }
        if (isleft)
        {
            // Landing means a vertical velocity of exactly 0 while below and to the right of the
            // trigger. Until then, control stays off.
            if (player.GetComponent<Rigidbody2D>().velocity.y == 0)
            {
                if (player.transform.position.y < transform.position.y)
                {
                    if (player.transform.position.x > transform.position.x)
                    {
                        player.GetComponent<PlayerMove>().enabled = true;
                        player.GetComponent<SkeletonAnimation>().Reset();
                        player.GetComponent<SkeletonAnimation>().loop = true;
                        player.GetComponent<SkeletonAnimation>().AnimationName = "RUN";
                        isleft = false;
                    }
                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // Shifts the player's collider offset and blanks its animation for the trip upward.
            player.GetComponent<BoxCollider2D>().offset = new Vector2(0.2f, 0.43f);
            player.GetComponent<SkeletonAnimation>().AnimationName = null;
            player.GetComponent<SkeletonAnimation>().Reset();
            rom7.GetComponent<PlayerControlRom7>().enabled = false;
            R9.GetComponent<DestoryItself>().isdes = true;
            isleft = true;
            isleft1 = true;
            other.GetComponent<Rigidbody2D>().gravityScale = -2;
        }
        if (other.tag == "player")
        {
            R9.GetComponent<DestoryItself>().isdes = true;
            other.GetComponent<Rigidbody2D>().gravityScale = 2;
        }
    }
}
