/*
 * Holds a KeyCode field and polls the A key each frame.
 */
using UnityEngine;

public class keytap : MonoBehaviour
{
	private KeyCode DPAD_CENTER = (KeyCode)10;

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.A))
		{
		}
	}
}
