/*
 * Spins this object with a decaying speed and picks gorom from the final angle. It then applies
 * gorom by the player's skeleton: BLFL waits until gorom is below GameInfoManager's romnum, while
 * FLKBB is scaled down at once. Either way the parent is deactivated afterwards.
 */
using UnityEngine;

public class Skillroler1 : MonoBehaviour {
	private float speed;
	public int gorom;
	private bool isstart;
	private GameObject player;

	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Player");
		if (player.GetComponent<Spine.Unity.SkeletonAnimation> ().skeletonDataAsset.name == "BLFL") {
			// The tag becomes lowercase, so colliders that check for "Player" no longer match this
			// player.
			player.tag = "player";
		}
		// Integer Random.Range excludes its top value, giving 150 to 299 degrees per second.
		// Losing 0.8 per frame, a speed of 150 stops after about 188 frames.
		speed = Random.Range (150, 300);
		isstart = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (isstart) {
						transform.Rotate (new Vector3 (0, 0, speed * Time.deltaTime));
						speed -= 0.8f;
						if (speed < 0) {
								// Angles in (0, 125.8) give 2, in (125.8, 180) give 3, and in
								// (180, 360) give 1. An angle exactly on 0, 125.8 or 180 leaves
								// gorom at 0.
								if (transform.eulerAngles.z > 0) {
										if (transform.eulerAngles.z < 125.8f) {
												gorom = 2;
										}
								}
								if (transform.eulerAngles.z > 125.8) {
										if (transform.eulerAngles.z < 180) {
												gorom = 3;
										}
								}
								if (transform.eulerAngles.z > 180) {
										if (transform.eulerAngles.z < 360) {
												gorom = 1;
										}
								}
								GameInfoManager._instance.isSkill = true;
								player.GetComponent<PlayerMove> ().enabled = true;
								isstart = false;
						}
				}
		if (gorom != 0 && gorom < GameInfoManager._instance.romnum) {
			if(player.GetComponent<Spine.Unity.SkeletonAnimation> ().skeletonDataAsset.name == "BLFL"){
				GameInfoManager._instance.isSkill = false;
				gorom = 0;
				transform.parent.gameObject.SetActive(false);
			}
		}
		if (player.GetComponent<Spine.Unity.SkeletonAnimation> ().skeletonDataAsset.name == "FLKBB") {
			if (gorom == 1) {
				player.transform.localScale = new Vector3 (0.8f, 0.8f, 1);
				transform.parent.gameObject.SetActive(false);
			}
		}
		if (player.GetComponent<Spine.Unity.SkeletonAnimation> ().skeletonDataAsset.name == "FLKBB") {
				if (gorom == 2) {
						player.transform.localScale = new Vector3 (0.65f, 0.65f, 1);
						transform.parent.gameObject.SetActive(false);
				}
		}
		if (player.GetComponent<Spine.Unity.SkeletonAnimation> ().skeletonDataAsset.name == "FLKBB") {
				if (gorom == 3) {
						player.transform.localScale = new Vector3 (0.5f, 0.5f, 1);
						transform.parent.gameObject.SetActive(false);
				}
		}
	
	}
}
