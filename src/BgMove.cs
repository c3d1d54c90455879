using UnityEngine;

public class BgMove : MonoBehaviour {
	/// <summary>
	/// 背景
	/// </summary>
	public GameObject player;

	// Update is called once per frame
	void Update () {
		//背景每次移动25.6
		if (player.transform.position.x> (transform.position.x +12.8f)){
		// Snaps to a multiple of 12.8. Example: player x 30 gives (int)(2.34 + 2) * 12.8 = 51.2.
		transform.position=new Vector3((int)(player.transform.position.x/12.8f+2)*12.8f,0,0);
		}
	}
}
