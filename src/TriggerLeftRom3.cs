/*
 * Ends the wheel ride. When a collider tagged whell enters, the player is detached and its room
 * control is switched off. The room is then marked for destruction, and the player jumps out with
 * gravity on. Update restores normal running once vertical speed is exactly zero. A player-tagged
 * entry only marks the room and sets gravity scale 4.
 */
using UnityEngine;

public class TriggerLeftRom3 : MonoBehaviour {

    private GameObject player;
    public GameObject rom3;
    public GameObject R3;
    private bool isjump;
    private GameObject bg;
    private GameObject camera1;

	// Use this for initialization
	void Start () {
        camera1 = GameObject.Find("Main Camera");
        player = GameObject.Find("Player");

	}
	
	// Update is called once per frame
	void Update () {
	     if (isjump)
         {
             // isjump is set in the same call that gives an upward speed of 6, so this check does
             // not pass on the first frame after the jump.
             if (player.GetComponent<Rigidbody2D>().velocity.y == 0)
             {
                 player.GetComponent<PlayerMove>().enabled = true;
                 player.GetComponent<SkeletonAnimation>().loop = true;
                 player.GetComponent<SkeletonAnimation>().AnimationName = "RUN";
                 isjump = false;
             }   
         }
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "whell")
        {
            // WakeUp is called before the new velocity and gravity are set, so a sleeping body
            // still responds to them.
            player.GetComponent<Rigidbody2D>().WakeUp();
            rom3.GetComponent<PlayerControlRom3>().enabled = false;
            R3.GetComponent<DestoryItself>().isdes = true;
            player.transform.parent = null;
            player.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 6);
            player.GetComponent<Rigidbody2D>().gravityScale = 2;
            // The player's box collider is re-enabled 0.3 seconds after the jump starts.
            Invoke("box", 0.3f);
            player.GetComponent<SkeletonAnimation>().AnimationName = "JUMP";
            isjump = true;
            camera1.GetComponent<FollowTarage>().enabled = true;
            camera1.GetComponent<FollowTarage>().CameraSet("x", 0);
            GameInfoManager._instance.isrom3 = false;
        }
        if (other.tag == "player")
        {
           
        
           R3.GetComponent<DestoryItself>().isdes = true;
            other.GetComponent<Rigidbody2D>().gravityScale = 4;
        }
    }
    void box()
    {
        player.GetComponent<BoxCollider2D>().enabled = true;
    }
}
