/*
 * While Playing, moves the object up and down between local y -0.5 and 2.6 at 3 units per second.
 */
using UnityEngine;

public class Caskmove3s : MonoBehaviour {
	private float Movespeed=3;

	
	// Update is called once per frame
	void Update () {
		//四种水桶
		if (GameInfoManager._instance.gamestate == GameState.Playing) {
			// Uses integer division, so romnum must be at least 12: 11/3 is 3, which fails the
			// check.
			if(GameInfoManager._instance.romnum/3>3){
			if (transform.localPosition.y<-0.5f) {

				//回到原来的位置
				transform.localPosition=new Vector3(transform.localPosition.x,-0.5f,transform.localPosition.z);
				// The position is clamped before the direction is reversed, so a frame that
				// overshoots cannot leave the object outside the band.
				Movespeed=-Movespeed;
			}
		if (transform.localPosition.y>2.6f) {
			transform.localPosition=new Vector3(transform.localPosition.x,2.6f,transform.localPosition.z);	
			Movespeed=-Movespeed;
		}
				transform.Translate(Vector2.up*Movespeed*Time.deltaTime);}
		}
	}
}
