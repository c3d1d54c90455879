using UnityEngine;

public class Audioconm : MonoBehaviour {
	//声音币
	public GameObject coinp;
	// Use this for initialization
	void Start () {
		// Reads the sound setting from the save file before deciding whether to start the music.
		SaveInfo.soundopen=LoadInfos._instance.getXmlissoundopen();
		if (SaveInfo.soundopen) {
			GetComponent<AudioSource>().Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps the coin at a fixed offset of (5, 3.3) from this object.
		coinp.transform.position=new Vector3(transform.position.x+5,transform.position.y+3.3f,coinp.transform.position.z);
	}
}
