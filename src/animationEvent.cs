/*
 * Offers two methods: one destroys this object, and one spawns text one unit above it.
 */
using UnityEngine;

public class animationEvent : MonoBehaviour
{
	public GameObject text;

	public void Desitself()
	{
		Destroy(gameObject);
	}

	public void instateother()
	{
		Instantiate(this.text, new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z), new Quaternion(0f, 0f, 0f, 0f));
	}
}
