/*
 * While Playing, drifts the object right at 1.5 units per second whenever it is within 4 units
 * vertically of the object named Player.
 */
using UnityEngine;

public class CoinsMove : MonoBehaviour {
	GameObject player;
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Player");
	}
	void Update () {
		if (GameInfoManager._instance.gamestate == GameState.Playing) {
			if(Mathf.Abs(transform.position.y-player.transform.position.y)<4){
				transform.Translate(Vector2.right*1.5f*Time.deltaTime);
			}
		}
	}
}
