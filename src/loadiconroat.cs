using UnityEngine;

public class loadiconroat : MonoBehaviour
{
	public float speed;

	private void Update()
	{
		// Spins about z by speed degrees per second, whatever the frame rate.
		base.transform.eulerAngles = new Vector3(0f, 0f, base.transform.eulerAngles.z + this.speed * Time.deltaTime);
	}
}
