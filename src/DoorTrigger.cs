/*
 * Runs the sequence for a player passing through a door. The camera glides for one second to the y
 * of enter's rom/bg child and then follows on x only. The player is stopped and shown standing,
 * and both door animators start. After 0.8 seconds, Playerleft gives back movement and the looping
 * RUN animation. While Playing, Update keeps GameInfoManager.isindoor true for about a second
 * after entry.
 */
using UnityEngine;
public class DoorTrigger : MonoBehaviour {
	public GameObject door1;
	public GameObject door2;//自由门
	private GameObject player;
	private GameObject camera1;
	public GameObject enter;
	public bool isrevive = false;//是否复活门
	private bool isindoor;
	/// <summary>
	/// Set to 0 on entry and counted down in Update; isindoor clears once it passes -1.
	/// </summary>
	private	float timer;
	
	// Update is called once per frame
	void Update () {
		if (isindoor&&GameInfoManager._instance.gamestate == GameState.Playing) {
			//隔房机制
			timer-=Time.deltaTime;
			// isindoor stays set until the timer, reset on entry, passes -1, about a second later.
			if(timer<-1){
				isindoor=false;
				GameInfoManager._instance.isindoor=false;
			}else{
				GameInfoManager._instance.isindoor=true;
			}
		}
	}
	
	void Start () {
		player = GameObject.Find ("Player");
		camera1 = GameObject.Find ("Main Camera");
	}
	/// <summary>
	/// A collider tagged lowercase player runs the entry sequence when isSkill is set. It keeps
	/// that tag, so the Player block below does not repeat the sequence.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		//自由门
		if (other.tag == "player"&&GameInfoManager._instance.isSkill) {
			isindoor=true;
			timer=0;
			iTween.MoveTo(camera1,iTween.Hash("y",enter.transform.Find("rom/bg").transform.position.y,"time",1.0f));//背景颜色动态变化
			camera1.GetComponent<FollowTarage> ().enabled=true;
			camera1.GetComponent<FollowTarage> ().CameraSet ("x", 0);
			player.GetComponent<PlayerMove> ().enabled = false;
			player.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
			player.GetComponent<SkeletonAnimation> ().Reset ();
			player.GetComponent<SkeletonAnimation> ().AnimationName = null;
			player.GetComponent<SkeletonAnimation> ().AnimationName = "STAND";
			// Invoke looks the method up by its name string, so renaming Playerleft stops it from
			// being called.
			Invoke ("Playerleft", 0.8f);
			door1.GetComponent<Animator> ().enabled=true;
			door2.GetComponent<Animator> ().enabled=true;
		}else if(other.gameObject==player){
			//需要钥匙
			other.tag="Player";
			other.GetComponent<Rigidbody2D>().gravityScale=2;
			other.GetComponent<PlayerMove>().movespeed=4;
		}
		// Any collider tagged Player, whether it came in that way or was just retagged, runs the
		// entry sequence.
		if (other.tag == "Player") {
			isindoor=true;
			timer=0;
			iTween.MoveTo(camera1,iTween.Hash("y",enter.transform.Find("rom/bg").transform.position.y,"time",1.0f));//背景颜色动态变化
			camera1.GetComponent<FollowTarage> ().enabled=true;
			camera1.GetComponent<FollowTarage> ().CameraSet ("x", 0);
			player.GetComponent<PlayerMove> ().enabled = false;
			player.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
			player.GetComponent<SkeletonAnimation> ().Reset ();
			player.GetComponent<SkeletonAnimation> ().AnimationName = null;
			player.GetComponent<SkeletonAnimation> ().AnimationName = "STAND";
			Invoke ("Playerleft", 0.8f);
			door1.GetComponent<Animator> ().enabled=true;
			door2.GetComponent<Animator> ().enabled=true;
		}

	}

	/// <summary>
	/// Undoes the entry freeze: re-enables PlayerMove, resets the animation timeScale to 1 and
	/// loops RUN.
	/// </summary>
	void Playerleft(){
		player.gameObject.GetComponent<PlayerMove> ().enabled = true;
		player.GetComponent<SkeletonAnimation> ().timeScale = 1;
		player.GetComponent<SkeletonAnimation> ().loop = true;
		player.GetComponent<SkeletonAnimation> ().AnimationName = "RUN";
	}
}
