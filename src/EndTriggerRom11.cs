/*
 * Hands control back to normal running once the player reaches this trigger at the end of the
 * Rom11 descent. On entry it resets scale and gravity, sets the camera to follow on x, disables
 * PlayerControlRom11, marks R11 through isdes and raises islineend. Update then waits for the
 * player to land and restores PlayerMove with a looping RUN animation. JlsMove polls islineend to
 * remove itself.
 */
using UnityEngine;

public class EndTriggerRom11 : MonoBehaviour
{
    GameObject player;
    GameObject camera1;
    public GameObject rom11;
    public GameObject R11;
    public bool islineend;//判断是否碰到移动线段
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        camera1 = GameObject.Find("Main Camera");
    }

    // Update is called once per frame
    void Update()
    {
        // A vertical velocity of exactly zero counts as landed. Clearing islineend afterwards
        // makes the hand-back run once per entry.
        if (player.GetComponent<Rigidbody2D>().velocity.y==0 && islineend)
        {
            player.GetComponent<PlayerMove>().enabled = true;
            player.GetComponent<Spine.Unity.SkeletonAnimation>().loop = true;
            player.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "RUN"; 
            islineend = false;
        }
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player")
        {
            //matter
            other.transform.localScale = new Vector3(1, 1, 1);
            camera1.GetComponent<FollowTarage>().CameraSet("x", 0);
            other.GetComponent<Rigidbody2D>().gravityScale = 2;

            rom11.GetComponent<PlayerControlRom11>().enabled = false;
            R11.GetComponent<DestoryItself>().isdes = true;
            islineend = true;
        }
        // Lowercase "player" is a different tag from "Player". This branch applies gravity 13 and
        // movespeed 7 at once and never raises islineend.
        if (other.tag == "player")
        {
            R11.GetComponent<DestoryItself>().isdes = true;
            other.GetComponent<Rigidbody2D>().gravityScale = 13;
            other.GetComponent<PlayerMove>().enabled = true;
            other.GetComponent<PlayerMove>().movespeed = 7;
        }
    }
}
