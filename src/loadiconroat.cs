/*
 * Spins the object about z by speed degrees per second.
 */
using UnityEngine;

public class loadiconroat : MonoBehaviour
{
	public float speed;

	private void Update()
	{
		transform.eulerAngles = new Vector3(0f, 0f, transform.eulerAngles.z + this.speed * Time.deltaTime);
	}
}
