/*
 * Starts the run once. The first frame the player has zero vertical velocity below y 0.7 enables
 * PlayerMove and plays RUN. The first frame the player passes the camera's x enables FollowTarage.
 */
using UnityEngine;

public class GameStartTrigger : MonoBehaviour {
	
	private GameObject player;
	private GameObject camera1;
	private bool isrun=true;
	private bool iscf=true;

	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Player");
		camera1 = GameObject.Find ("Main Camera");
	}
	
	// Update is called once per frame
	void Update () {
		if (player.GetComponent<Rigidbody2D>().velocity.y == 0) {
			if (player.transform.position.y < 0.7f) {
				if (isrun) {
						player.GetComponent<PlayerMove> ().enabled = true;
						player.GetComponent<SkeletonAnimation> ().AnimationName = "RUN";
						// Clearing isrun ensures this start happens only once, even though the
						// landing check stays true on later frames.
						isrun = false;
				}
			}
		}
		if (player.transform.position.x > camera1.transform.position.x) {
			if(iscf){
				camera1.GetComponent<FollowTarage> ().enabled = true;
				// Clearing iscf ensures the camera follower is enabled only once.
				iscf=false;

			}
		}
	}
}
