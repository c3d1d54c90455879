/*
 * On a 3D trigger with a layer-0 object, switches the game to Revive, stores Exp / 1000 in expnum
 * (2500 gives 2), and stops the rigidbody.
 */
using UnityEngine;

public class PlayerStage : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.layer==0)
		{
			GameInfoManager._instance.gamestate=GameState.Revive;
			GameInfoManager._instance.expnum=PlayerInfo._instance.Exp/1000;
			GetComponent<Rigidbody>().useGravity=false;
			GetComponent<Rigidbody>().velocity=Vector3.zero;
		}
	}

}
