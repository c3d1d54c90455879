/*
 * Launches the player into the next room. The next room is chosen the same way TriggerEnterRom4
 * chooses it. A Player-tagged entry disables normal movement and jumps forward with a one-shot
 * JUMP animation. A player-tagged entry instead disables both ground colliders, is lifted 2 units
 * and loses gravity. In both cases the next room is spawned at endp and romnum goes up by one.
 */
using UnityEngine;
using UnityEngine.UI;
public class TriggerJump : MonoBehaviour {

    private GameObject player;
    private GameObject camera1;

    public GameObject rom3;
    public GameObject car;
    private GameObject nextrom;
    public GameObject endp;


    public DoorTrigger door;
    public GameObject ground;
    public GameObject ground1;
	// Use this for initialization
	void Start () {

        nextrom = GameInfoManager._instance.NextRom();
        player = GameObject.Find("Player");
        camera1 = GameObject.Find("Main Camera");
	}
	
	// Update is called once per frame
	void Update () {
        // The next room is picked again each frame until its tag differs from this room root's
        // tag.
        if (nextrom.tag == transform.parent.parent.tag)
        {
            nextrom = GameInfoManager._instance.NextRom();
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            camera1.GetComponent<FollowTarage>().enabled = true;
            other.gameObject.GetComponent<PlayerMove>().enabled = false;
            // The jump speed is 4.5 forward and 8 up. The animation stops looping so the jump
            // plays once.
            other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(4.5f, 8);
            other.GetComponent<SkeletonAnimation>().loop = false;
            other.gameObject.GetComponent<SkeletonAnimation>().AnimationName = "JUMP";
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum = GameInfoManager._instance.romnum + 1;
        }

        if (other.tag == "player")
        {
            ground.GetComponent<BoxCollider2D>().enabled = false;
            ground1.GetComponent<BoxCollider2D>().enabled = false;
           // The ground colliders are turned off before the lift, so the body is not held by them.
           other.transform.position = new Vector3(other.transform.position.x, other.transform.position.y + 2, other.transform.position.z);
            other.GetComponent<Rigidbody2D>().gravityScale = 0;
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum = GameInfoManager._instance.romnum + 1;
        }
    }
}
