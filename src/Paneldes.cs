/*
 * Counts timer down each frame. Once it drops below -1, about a second from zero, it calls the
 * Gamemanager confirm handler matching this object's tag and resets, repeating while active.
 */
using UnityEngine;

public class Paneldes : MonoBehaviour {

	public float timer;
	
	// Update is called once per frame
	void Update () {
	
		timer-=Time.deltaTime;
		if(timer<-1)
		{
			timer=0;
			if(gameObject.tag=="vip")
			{
				Gamemanager._instance.OnVIPrewardSureButtonClick();
			}
			if(gameObject.tag=="sign")
			{
				Gamemanager._instance.OnSystemtapSureButtonClick();

			}
			if(gameObject.tag=="level")
			{
				Gamemanager._instance.OnLeveltopButtonClick();
			}

		}

	}

}
