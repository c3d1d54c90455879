using UnityEngine;

/// <summary>
/// Bobs a character up and down between y -1.67 and 2.44, but only while the game is Playing and
/// its room is unlocked.
/// </summary>
public class NpcMove : MonoBehaviour {

	public int romnumber;

    private float speed = 1.3f;

	void Update () 
	{
        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {
            // Each room takes three units of romnum. Example: romnum 7 gives 7/3 = 2, so rooms 0
            // and 1 bob.
            if (GameInfoManager._instance.romnum / 3 > romnumber)
            {
                if (transform.localPosition.y < -1.67f)
                {
                    // Clamping before reversing keeps the character from drifting past the edge
                    // when a large deltaTime overshoots it.
                    transform.localPosition = new Vector3(transform.localPosition.x, -1.67f, transform.localPosition.z);
                    speed = -speed;
                }
                if (transform.localPosition.y > 2.44f)
                {
                    transform.localPosition = new Vector3(transform.localPosition.x, 2.44f, transform.localPosition.z);
                    speed = -speed;
                }
                transform.Translate(Vector2.up * speed * Time.deltaTime);
            }
        }
	}
}
