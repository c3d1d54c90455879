using UnityEngine;

/// <summary>
/// Keeps a constant rightward speed while the game state is Running.
/// </summary>
public class PlayerMove : MonoBehaviour {


	public  float movespeed;

	// Use this for initialization
	void Start () {

		movespeed=4;
	
	}
	
	// Update is called once per frame
	void Update () {

		if(GameInfoManager._instance.gamestate==GameState.Playing)
		{
		     // Setting velocity directly every frame overrides any horizontal forces or friction.
		     GetComponent<Rigidbody2D>().velocity=Vector3.right* movespeed;
		}
	
	}
}
