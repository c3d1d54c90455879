/*
 * Shifts this object's position once at start by a random offset and, as the room tier (romnum /
 * 3) rises, turns on uppart and then Copypart. During play in tier 2 and above, objects tagged "d"
 * or "u" that were shifted down move up and down between fixed bounds.
 */
using UnityEngine;

public class PosRandom : MonoBehaviour {

	/// <summary>
	/// Each offset is -1 or 0, because the integer Random.Range excludes its upper bound.
	/// </summary>
	private float xoffset;
	private float yoffset;

	public GameObject uppart;
	public GameObject Copypart;
	public float speed;
	// Use this for initialization
	void Start () {
	
		speed=1.1f;
		if(GameInfoManager._instance.romnum / 3<2)
		{
			xoffset=Random.Range(-1,1);
			yoffset=Random.Range(-1,1);
			transform.localPosition=new Vector3(transform.localPosition.x+xoffset,
			                                    transform.localPosition.y+yoffset,
			                                    transform.localPosition.z);
		}
		if(GameInfoManager._instance.romnum / 3==2)
		{
			xoffset=Random.Range(-1,1);
			yoffset=Random.Range(-1,1);
			transform.localPosition=new Vector3(transform.localPosition.x+xoffset,
			                                    transform.localPosition.y+yoffset,
			                                    transform.localPosition.z);
			uppart.SetActive(true);
		}
		// From tier 3 on only y is randomized, so xoffset keeps its default of 0 and there is no
		// horizontal shift.
		if(GameInfoManager._instance.romnum / 3==3)
		{
			yoffset=Random.Range(-1,1);
			transform.localPosition=new Vector3(transform.localPosition.x+xoffset,
			                                    transform.localPosition.y+yoffset,
			                                    transform.localPosition.z);
			uppart.SetActive(true);
		}
		if(GameInfoManager._instance.romnum / 3>3)
		{
			yoffset=Random.Range(-1,1);
			transform.localPosition=new Vector3(transform.localPosition.x+xoffset,
			                                    transform.localPosition.y+yoffset,
			                                    transform.localPosition.z);
			uppart.SetActive(true);
			Copypart.SetActive(true);
		}
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(GameInfoManager._instance.gamestate==GameState.Playing)
		{
			// Both tests together mean tier 2 or higher.
			if(GameInfoManager._instance.romnum / 3==2||GameInfoManager._instance.romnum / 3>2)
			{
				// Only objects shifted down (yoffset -1) move, and those with offset 0 stay still.
				// Speed flips sign at a bound and keeps its last sign in between.
				if(yoffset<0&&gameObject.tag=="d")
				{
					// Example: starting at y -1.3, speed turns +1.1, so the object rises at 1.1
					// units per second until y passes 0.6 and then falls back.
					if(transform.localPosition.y<-1.0f)
					{
						speed=1.1f;
					}
					if(transform.localPosition.y>0.6f)
					{
						speed=-1.1f;
					}
					transform.Translate(Vector2.up*speed*Time.deltaTime);
				}
				if(yoffset<0&&gameObject.tag=="u")
				{

					// A "u" object moves between y 1.8 and 3.7. Below 1.8 it is always pushed
					// upward, so an object starting low climbs into range.
					if(transform.localPosition.y<1.8f)
					{
						speed=1.1f;
					}
					if(transform.localPosition.y>3.7f)
					{
						speed=-1.1f;
					}
					transform.Translate(Vector2.up*speed*Time.deltaTime);
				}
			}
		}
	}
}
