/*
 * When a "whell"-tagged collider enters, disables rom3's box collider and clears Rom3's isjump
 * flag.
 */
using UnityEngine;

public class TriggerLeftRom31 : MonoBehaviour {
	public GameObject rom3;
	public GameObject Rom3;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "whell") {
			rom3.GetComponent<BoxCollider2D>().enabled =false;
			Rom3.GetComponent<PlayerControlRom3>().isjump = false;
		}
	}
}
