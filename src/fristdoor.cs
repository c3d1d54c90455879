/*
 * Runs the door passage into the next room. A player contact opens both door animators and stops
 * the player, and iTween sends the camera to the y of the next room's background. Playerleft
 * resumes running 0.8 seconds later. Meanwhile Update keeps GameInfoManager.isindoor set while in
 * the Playing state.
 */
using UnityEngine;

public class fristdoor : MonoBehaviour
{
	public GameObject door1;

	public GameObject door2;

	private GameObject player;

	private GameObject camera1;

	private bool isindoor;

	/// <summary>
	/// Counts down from 0 during Playing, so isindoor lasts about one second of play time after
	/// each entry.
	/// </summary>
	private float timer;

	private void Update()
	{
		if (this.isindoor && GameInfoManager._instance.gamestate == GameState.Playing)
		{
			this.timer -= Time.deltaTime;
			// GameInfoManager.isindoor is held true until this timer, reset on entry, falls below -1.
			if (this.timer < -1f)
			{
				this.isindoor = false;
				GameInfoManager._instance.isindoor = false;
			}
			else
			{
				GameInfoManager._instance.isindoor = true;
			}
		}
	}

	private void Start()
	{
		this.player = GameObject.Find("Player");
		this.camera1 = GameObject.Find("Main Camera");
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		// At most one block runs per contact. The first needs tag "player" and keeps it. The player
		// under any other tag is retagged "Player", which sends the contact into the second block.
		if (other.tag == "player" && GameInfoManager._instance.isSkill)
		{
			this.isindoor = true;
			this.timer = 0f;
			// Only the skill path changes speed, setting the touching object's PlayerMove speed to
			// 7.
			other.GetComponent<PlayerMove>().movespeed = 7f;
			// Pans the camera in 0.5 seconds to the y of the nextrom's rom/bg child.
			iTween.MoveTo(this.camera1, iTween.Hash("y", GameInfoManager._instance.nextrom.transform.Find("rom/bg").transform.position.y, "time", 0.5f));
			this.player.GetComponent<PlayerMove>().enabled = false;
			this.player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			this.player.GetComponent<SkeletonAnimation>().AnimationName = "STAND";
			// Playerleft turns movement back on with the RUN animation after 0.8 seconds. Until
			// then velocity stays zero and the STAND animation plays.
			Invoke("Playerleft", 0.8f);
			this.door1.GetComponent<Animator>().enabled = true;
			this.door2.GetComponent<Animator>().enabled = true;
		}
		else if (other.gameObject == this.player)
		{
			other.tag = "Player";
		}
		if (other.tag == "Player")
		{
			this.isindoor = true;
			this.timer = 0f;
			iTween.MoveTo(this.camera1, iTween.Hash("y", GameInfoManager._instance.nextrom.transform.Find("rom/bg").transform.position.y, "time", 0.5f));
			this.player.GetComponent<PlayerMove>().enabled = false;
			this.player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			this.player.GetComponent<SkeletonAnimation>().AnimationName = "STAND";
			Invoke("Playerleft", 0.8f);
			this.door1.GetComponent<Animator>().enabled = true;
			this.door2.GetComponent<Animator>().enabled = true;
		}
	}

	/// <summary>
	/// Run through Invoke; the name passed must match this method's name.
	/// </summary>
	private void Playerleft()
	{
		this.player.gameObject.GetComponent<PlayerMove>().enabled = true;
		this.player.GetComponent<SkeletonAnimation>().AnimationName = "RUN";
	}
}
