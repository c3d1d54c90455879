/*
 * Plays the first UI sound on each Return key press while SaveInfo.soundopen is true.
 */
using UnityEngine;

public class audioconp : MonoBehaviour
{
	public AudioSource uisound;

	private void Update()
	{
		if (SaveInfo.soundopen && Input.GetKeyDown(KeyCode.Return))
		{
			this.uisound.PlayOneShot(GameInfoManager._instance.UIsounds[0]);
		}
	}
}
