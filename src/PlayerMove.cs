using UnityEngine;

/// <summary>
/// Keeps a constant rightward speed while the game state is Playing.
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
		     // Setting the horizontal velocity directly every frame overrides any horizontal forces or
		     // friction; the vertical velocity is kept, so gravity still acts.
		     GetComponent<Rigidbody2D>().velocity=new Vector2(movespeed,GetComponent<Rigidbody2D>().velocity.y);
		}
	
	}
}
