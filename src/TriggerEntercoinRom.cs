/*
 * Keeps a next-room prefab whose tag differs from this trigger's grandparent room, rerolling it
 * each frame while the two match. When the Player enters, it enables coinRom's PlayerControl and
 * spawns that room at endp into door.enter.
 */
using UnityEngine;

public class TriggerEntercoinRom : MonoBehaviour {
	public GameObject coinRom;
	public GameObject endp;
	private GameObject nextrom;
	public DoorTrigger door;
	// Use this for initialization
	void Start () {
		nextrom = GameInfoManager._instance.NextRom ();
	}
	
	// Update is called once per frame
	void Update () {
		if (nextrom.tag == transform.parent.transform.parent.tag) {
						nextrom = GameInfoManager._instance.NextRom ();
				}
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player") {
			coinRom.GetComponent<PlayerControl>().enabled = true;
			door.enter =Instantiate(nextrom,endp.transform.position,endp.transform.rotation);
		}
	}
}
