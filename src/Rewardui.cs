/*
 * Reward popup: once isop is set, it plays a sound once, counts down, and after about two seconds
 * plays its scale tween backward. OnTweenfinish finishes the close when scale x reaches 0.
 */
using UnityEngine;

public class Rewardui : MonoBehaviour {

	public GameObject tappoint;
	public GameObject forward;
	public GameObject backward;
	public bool isop;
	public bool isoped;
	public float timer;
	public AudioSource uisound;
	public GameObject Backui;
	
	// Update is called once per frame
	void Update () {
		if(isop)
		{
			if(isoped)
			{
				if(SaveInfo.soundopen)
					{
	    uisound.PlayOneShot(Gamemanager._instance.UIsounds[2]);
					}
				isoped=false;
			}
			timer-=Time.deltaTime;

		// The reverse call repeats every frame until OnTweenfinish clears isop.
		if(timer<-2)
		{
		    GetComponent<TweenScale>().enabled=true;
		     GetComponent<TweenScale>().PlayReverse();

		}
	  }
	}

	public void OnTweenfinish()
	{
		// Only the closed state (scale x 0) restores the UI, so finishing the forward tween
		// changes nothing.
		if(transform.localScale.x==0)
		{
			if(gameObject.tag=="2")
			{
				transform.parent.transform.Find("Roler").transform.eulerAngles=new Vector3(0,0,0);
			}
			tappoint.SetActive(true);
			Backui.SetActive(true);
			if(gameObject.tag=="1")
			{
				forward.SetActive(true);
				backward.SetActive(true);
			}
			
			timer=0;
			isop=false;
			gameObject.SetActive(false);
			timer=0;

		}

	}
}
