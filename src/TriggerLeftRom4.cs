/*
 * Handles the player leaving the cask room. The Player-tagged entry undoes what the cask entry
 * set: it detaches the player, clears the rotation, restores the scale and restores gravity.
 * Update hands control back to PlayerMove with a looping RUN animation once vertical speed reaches
 * zero. The player-tagged entry marks the room for destruction and sets gravity scale 8.
 */
using UnityEngine;

public class TriggerLeftRom4 : MonoBehaviour {
    private GameObject player;
    private bool isleft;
    public GameObject bg;
    private GameObject camera1;
    public GameObject rom4;
    public GameObject enter;
    public GameObject R4;
    private float scale;
     public GameObject entertrigger;
	// Use this for initialization
	void Start () {
        camera1 = GameObject.Find("Main Camera");
        player = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () { 
        // For the FLKBB skeleton the current x scale is recorded every frame. EnterRom4 has no
        // entry for that name, so this value is what is restored on exit.
        if (player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "FLKBB")
        {
            scale = player.transform.localScale.x;
        }
        if (player.GetComponent<Rigidbody2D>().velocity.y == 0&&isleft)
        {
             player.GetComponent<PlayerMove>().enabled = true;
             player.GetComponent<SkeletonAnimation>().loop = true;
             player.GetComponent<SkeletonAnimation>().AnimationName = "RUN";
            isleft = false;
        }
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            camera1.GetComponent<FollowTarage>().enabled = true;
            camera1.GetComponent<FollowTarage>().CameraSet("all", 0);
            rom4.GetComponent<PlayerControlRom4>().enabled = false;
            R4.GetComponent<DestoryItself>().isdes = true;
            other.transform.parent = null;
            other.transform.parent = other.transform;
            other.transform.eulerAngles = new Vector3(0, 0, 0);
            if (player.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "FLKBB")
            {
                other.transform.localScale = new Vector3(scale, scale,1);
            }
            else other.transform.localScale = new Vector3(1, 1, 1);
            isleft = true;
            // Disabling EnterRom4 stops its camera tracking, so FollowTarage takes over the camera
            // again.
            enter.GetComponent<EnterRom4>().enabled = false;
            other.GetComponent<Rigidbody2D>().gravityScale = 2;
          
        }
        if (other.tag == "player")
        {
            R4.GetComponent<DestoryItself>().isdes = true;
            // Setting isrom4 stops TriggerEnterRom4 from holding the body's height.
            entertrigger.GetComponent<TriggerEnterRom4>().isrom4 = true;
            other.GetComponent<Rigidbody2D>().gravityScale = 8;
        }
    }
}
