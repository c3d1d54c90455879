/*
 * Landing pad that starts the sledge section. On entry it takes the player and camera out of
 * normal control, launches a JUMP, spawns nextrom at endp, counts it in romnum and starts
 * SledgeMove. Update keeps nextrom from sharing the tag of this pad's grandparent. Once the player
 * lands low enough, it sets a DIE or STAND pose and turns on Level1Groundmove and GroundDown.
 */
using UnityEngine;

public class PlayerStand : MonoBehaviour
{
    public GameObject level1;
    private GameObject camera1;
    private GameObject player;
    public GameObject endp;
    private GameObject level3trigger;
    public GameObject Ground1;
    /// <summary>
    /// Set on entry and cleared once the landing is handled, so the landing code runs once per
    /// entry.
    /// </summary>
    private bool isstand;
    private GameObject nextrom;
    public DoorTrigger door;
    public GameObject sledge;

    // Use this for initialization
    void Start()
    {
        camera1 = GameObject.Find("Main Camera");
        level3trigger = GameObject.Find("Trigger2");
        player = GameObject.Find("Player");
        // Picked at start so a room is ready when the trigger fires; Update may pick again.
        nextrom = GameInfoManager._instance.NextRom();
    }

    // Update is called once per frame
    void Update()
    {
        // While the candidate has the same tag as the room this pad sits in, a new one is drawn
        // each frame, so the spawned room differs by tag from the current one.
        if (nextrom.tag == transform.parent.transform.parent.tag)
        {
            nextrom = GameInfoManager._instance.NextRom();
        }
        if ((player.GetComponent<Rigidbody2D>().velocity.y == 0) && (isstand == true))
        {
            // A vertical velocity of exactly zero marks the landing, and only a landing less than
            // 0.6 above this pad counts.
            if (player.transform.position.y < transform.position.y + 0.6f)
            {
                if (player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "GKT")
                {

                    player.GetComponent<SkeletonAnimation>().timeScale = 1f;
                    player.GetComponent<SkeletonAnimation>().AnimationName = "DIE";
                    player.GetComponent<SkeletonAnimation>().loop = false;
                }
                else
                {
                    player.GetComponent<SkeletonAnimation>().AnimationName = "STAND";
                    player.GetComponent<SkeletonAnimation>().loop = true;
                    player.GetComponent<SkeletonAnimation>().timeScale = 0.3f;
                }
                level1.GetComponent<Level1Groundmove>().enabled = true;
                Ground1.GetComponent<GroundDown>().enabled = true;
                isstand = false;
            }
        }

    }
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Player")
        {
            isstand = true;
            camera1.GetComponent<FollowTarage>().enabled = false;
            iTween.MoveTo(camera1,iTween.Hash("x",other.gameObject.transform.position.x+6f,"time",1.7f));
            other.gameObject.GetComponent<PlayerMove>().enabled = false;
            other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(4f, 8f);
            other.GetComponent<SkeletonAnimation>().loop = false;
            other.gameObject.GetComponent<SkeletonAnimation>().AnimationName = "JUMP";
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            
            // romnum sets SledgeMove's speed, pause and timer ranges, which are read in its Start
            // and on each timer reset.
            GameInfoManager._instance.romnum++;
            sledge.GetComponent<SledgeMove>().enabled = true;
        }
        if (other.tag == "player")
        {
            // Lowercase-tagged objects are only lifted by 0.6, given gravity 0.7 and counted as a
            // new room, without the jump handling.
            other.transform.position = new Vector3(other.transform.position.x, other.transform.position.y+0.6f, other.transform.position.z);
            other.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.7f;
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum++;
        }

    }
}
