using UnityEngine;

public class DestoryItself : MonoBehaviour {
	//实验台
	public bool isdes=false;
	private float timer=12f;

	// Update is called once per frame
	void Update () {
		// The 12 second countdown runs only while gamestate is 0 and pauses otherwise.
		if ((int)GameInfoManager._instance.gamestate == 0&&isdes) {
			timer-=Time.deltaTime;
			if(timer<0){
				Destroy(gameObject);
			}
		}
	}
}
