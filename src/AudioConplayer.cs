/*
 * Holds only a reference to a UI AudioSource and has no behaviour of its own.
 */
using UnityEngine;

public class AudioConplayer : MonoBehaviour {

	public AudioSource uisound;
}
