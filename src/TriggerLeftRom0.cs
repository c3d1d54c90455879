/*
 * On Player entry, freezes the player's rotation, turns off rom0's PlayerControl, sets R0's isdes
 * and sets isdown. Update then waits until the player's vertical velocity is exactly zero and it
 * is over 1.5 units below the trigger. At that point it re-enables PlayerMove, plays the RUN
 * animation and clears isdown.
 */
using UnityEngine;

public class TriggerLeftRom0 : MonoBehaviour {
	public GameObject rom0;
	public GameObject R0;
	private GameObject player;
	private bool isdown;
	// Use this for initialization
	void Start () {
		player = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {
					if (isdown) {
							if (player.GetComponent<Rigidbody2D> ().velocity.y == 0) {
									if (player.transform.position.y < transform.position.y - 1.5f) {
											player.GetComponent<PlayerMove> ().enabled = true;
											player.GetComponent<Spine.Unity.SkeletonAnimation> ().AnimationName = "RUN";
											isdown = false;
									}
							}
					}
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player") {
			isdown = true;
			other.GetComponent<Rigidbody2D>().freezeRotation = true;
			rom0.GetComponent<PlayerControl>().enabled = false;
			R0.GetComponent<DestoryItself>().isdes = true;
		}
	}
}
