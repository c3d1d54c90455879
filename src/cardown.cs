/*
 * Sets isjump on rom3's PlayerControlRom3 whenever this trigger touches a ground-tagged collider.
 */
using UnityEngine;

public class cardown : MonoBehaviour
{
	public GameObject rom3;

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "ground")
		{
			this.rom3.GetComponent<PlayerControlRom3>().isjump = true;
		}
	}
}
