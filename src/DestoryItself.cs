using UnityEngine;

public class DestoryItself : MonoBehaviour {
	//实验台
	public bool isdes=false;
	private float timer=12f;

	// Update is called once per frame
	void Update () {
		// The 12 second countdown runs only while the game is Playing and pauses otherwise.
		if (GameInfoManager._instance.gamestate == GameState.Playing&&isdes) {
			timer-=Time.deltaTime;
			if(timer<0){
				Destroy(gameObject);
			}
		}
	}
}
