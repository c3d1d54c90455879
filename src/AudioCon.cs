/*
 * While SaveInfo.soundopen is set, plays UI sound 0 on Return or joystick button 0 and UI sound 6
 * on Escape. Each frame it also enables its own AudioSource only while sound is on.
 */
using UnityEngine;

public class AudioCon : MonoBehaviour {
	public AudioSource uisound;
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Return)||Input.GetKeyDown(KeyCode.JoystickButton0)||Input.GetKeyDown(KeyCode.Joystick1Button0)) {
			if(SaveInfo.soundopen)
			{
				uisound.PlayOneShot(Gamemanager._instance.UIsounds[0]);
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if(SaveInfo.soundopen)
			{
				uisound.PlayOneShot(Gamemanager._instance.UIsounds[6]);
			}
		}

		//背景音乐
		GetComponent<AudioSource> ().enabled = SaveInfo.soundopen;
	}
}
