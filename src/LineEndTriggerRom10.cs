/*
 * Ends a ride segment when the player reaches this trigger. It shuts off PlayerControlRom10, flags
 * R10 through DestoryItself, restores the player's scale, launches the player with gravity 2 and
 * reparents roll under rom10. Update then waits for the landing, when vertical velocity reads
 * exactly zero, and hands control back to PlayerMove with a looping RUN animation.
 */
using UnityEngine;

public class LineEndTriggerRom10 : MonoBehaviour
{

    private GameObject player;
    private GameObject camera1;
	private bool islineend=false;
    public GameObject rom10;
	public GameObject R10;
    public GameObject roll;
	private float scale;
    // Use this for initialization 
    void Start()
    {
        player = GameObject.Find("Player");
		// The player's starting x scale, reused later to give a uniform scale.
		scale = player.transform.localScale.x;
        camera1 = GameObject.Find("Main Camera");
    }

    // Update is called once per frame
    void Update()
    {
		if ((player.GetComponent<Rigidbody2D>().velocity.y == 0) && (islineend == true))
		{
			player.GetComponent<PlayerMove>().enabled =true;		
			player.GetComponent<SkeletonAnimation>().loop = true;
			player.GetComponent<SkeletonAnimation>().AnimationName = "RUN";
			islineend = false;
		}


    }
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Player")
        {
			rom10.GetComponent<PlayerControlRom10>().enabled =false;
			R10.GetComponent<DestoryItself>().isdes=true;
			other.transform.localScale = new Vector3(scale,scale,1);
			camera1.GetComponent<FollowTarage>().CameraSet("x",0);
			other.GetComponent<Rigidbody2D>().velocity = new Vector2(4f, 1f);
			other.GetComponent<Rigidbody2D>().gravityScale=2;
			islineend = true;
			roll.transform.parent =rom10.transform;
			roll.transform.localPosition=new Vector3(-0.15f,roll.transform.localPosition.y,-0.2f);
        }
		// Tags are case sensitive, so this branch handles only objects tagged lowercase player.
		// They get gravity 13 and PlayerMove at speed 7, without the launch.
		if (other.tag == "player")
		{
			R10.GetComponent<DestoryItself>().isdes=true;
			other.GetComponent<Rigidbody2D>().gravityScale=13;
			other.GetComponent<PlayerMove>().enabled =true;
			other.GetComponent<PlayerMove>().movespeed=7;
		}

    }
}
