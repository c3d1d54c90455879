/*
 * Runs a lift that carries the player up a shaft. Entering as Player freezes the player, starts
 * the lift at 5 units per second, takes the camera over, and moves ground under the camera. While
 * riding, holding Enter, Space or the mouse button keeps the lift climbing. At the top the player
 * is thrown off, and once it has landed far enough down, control and the run animation return.
 */
using UnityEngine;

public class TriggerEnterRom8Bhome : MonoBehaviour
{
    public GameObject ground;
    public GameObject rom8;
    public GameObject trigger;
    private GameObject player;
    private GameObject camera1;
    private bool isup;
    private bool istop;
    private bool isinto;
    private GameObject ding;
    private AudioSource uisound;
    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Player");
        camera1 = GameObject.Find("Main Camera");
        ding = transform.Find("ding").gameObject;
        // Start needs objects named Player, Main Camera and GameControler, and a child named ding,
        // to exist.
        uisound = GameObject.Find("GameControler").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // While paused the lift is frozen by zeroing gravity and velocity; Playing restores gravity
        // below.
        if (GameInfoManager._instance.gamestate == GameState.Pause)
        {
            GetComponent<Rigidbody2D>().gravityScale = 0;
           GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }
        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {
            // While riding, gravity 1 pulls the lift back down unless isup is set, because the (0,
            // 5) velocity is reapplied only while input is held.
            if (isinto && !istop)
            {
                GetComponent<Rigidbody2D>().gravityScale = 1;
                if (isup)
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 5);
                }
                // The player is placed 0.1 above the lift every frame. Its own gravity was set to
                // 0 on entry.
                player.transform.position = new Vector3(transform.position.x, transform.position.y + 0.1f, player.transform.position.z);

                // The camera snaps to the lift when the lift is above it, and otherwise creeps up
                // at 1.1 units per second, so its height never falls.
                if (transform.position.y > camera1.transform.position.y)
                {
                    camera1.transform.position = new Vector3(transform.position.x, transform.position.y, camera1.transform.position.z);
                }
                else
                {
                    camera1.transform.Translate(Vector2.up * 1.1f * Time.deltaTime);
                }
                // Pressing any of the four inputs plays sound 3 when sound is on and sets isup.
                // Releasing any of them clears it.
                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetMouseButtonDown(0)|| Input.GetKeyDown(KeyCode.Space))
                {
                    if (SaveInfo.soundopen)
                    {
                        uisound.PlayOneShot(GameInfoManager._instance.UIsounds[3]);
                    }
                    isup = true;
                }
                if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetMouseButtonUp(0) || Input.GetKeyUp(KeyCode.Space))
                {
                    isup = false;
                }
            }
            // Top reached: clamp just below 22.65 and stop the lift so this block runs once, then
            // throw the player off with (6, 6) and a jump animation.
            if (transform.localPosition.y > 22.65f)
            {
                ding.GetComponent<BoxCollider2D>().enabled = false;
                transform.localPosition = new Vector3(transform.localPosition.x, 22.64f, transform.localPosition.z);
                GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                player.transform.parent = null;
                player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                player.GetComponent<Rigidbody2D>().velocity = new Vector2(6, 6);
                player.GetComponent<Rigidbody2D>().gravityScale = 2;
                camera1.GetComponent<FollowTarage>().enabled = true;
                player.GetComponent<SkeletonAnimation>().loop = false;
                player.GetComponent<SkeletonAnimation>().AnimationName = "JUMP";
                istop = true;
                isinto = false;
                ground.transform.parent = rom8.transform;
            }
            if (istop)
            {
                // Landing is taken as a vertical velocity of exactly 0 with the player more than
                // 0.7 below trigger. That restores looping, control and RUN, and clears istop.
                if (player.GetComponent<Rigidbody2D>().velocity.y == 0)
                {
                    if (player.transform.position.y < trigger.transform.position.y - 0.7f)
                    {
                        player.GetComponent<SkeletonAnimation>().loop = true;
                        player.GetComponent<PlayerMove>().enabled = true;
                        player.GetComponent<SkeletonAnimation>().AnimationName = "RUN";
                        istop = false;
                    }
                }
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {

            // Disabling this collider keeps the entry from firing twice. Clearing the animation
            // and the player's gravity holds the player still for the ride.
            GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            other.GetComponent<Rigidbody2D>().gravityScale = 0;
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 5);
            other.gameObject.GetComponent<SkeletonAnimation>().AnimationName = null;
            camera1.GetComponent<FollowTarage>().enabled = false;
            isinto = true;
            ground.transform.parent = camera1.transform;
        }
    }
}
