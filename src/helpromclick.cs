/*
 * Each frame, hides its own object once Gamemanager's Romhelp object is active in the hierarchy;
 * Start caches that object.
 */
using UnityEngine;

public class helpromclick : MonoBehaviour
{
	private GameObject selectroleui;

	private void Start()
	{
		this.selectroleui = Gamemanager._instance.Romhelp;
	}

	private void Update()
	{
		if (this.selectroleui.activeInHierarchy)
		{
			gameObject.SetActive(false);
		}
	}
}
