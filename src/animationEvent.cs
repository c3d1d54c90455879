using System;
using UnityEngine;

/// <summary>
/// Methods called from animation events. One destroys this object; the other spawns text one unit
/// above it.
/// </summary>
public class animationEvent : MonoBehaviour
{
	public GameObject text;

	public void Desitself()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public void instateother()
	{
		UnityEngine.Object.Instantiate<GameObject>(this.text, new Vector3(base.transform.position.x, base.transform.position.y + 1f, base.transform.position.z), new Quaternion(0f, 0f, 0f, 0f));
	}
}
