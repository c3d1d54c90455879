/*
 * While the game is playing, this drives the player sideways every frame. A confirm press (Return,
 * joystick button 0 or a left click) reverses the direction, and the player is kept inside a band
 * around this object.
 */
using UnityEngine;

public class Level1Groundmove: MonoBehaviour
{
    private GameObject player;

	
	public float MoveSpeed = 3f;
    private AudioSource uisound;
    void Start()
    {
        uisound = GameObject.Find("GameControler").GetComponent<AudioSource>();
        player = GameObject.Find("Player");
    }

    void Update()
    {

        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Joystick1Button0))
            {

                if (SaveInfo.soundopen)
                {
                    uisound.PlayOneShot(GameInfoManager._instance.UIsounds[3]);
                }
                MoveSpeed = -MoveSpeed;
            }
            // Example: with this object at x 10, a player beyond 14 is sent left at -3 and one
            // below 7 is sent right at 3, which overrides any reversal made this frame.
            if (player.transform.position.x > transform.position.x + 4)
            { MoveSpeed = -3.0f; }
            if (player.transform.position.x < transform.position.x - 3)
            { MoveSpeed = 3.0f; }

            // The whole velocity is written, so the player's vertical speed is zeroed every frame.
            player.GetComponent<Rigidbody2D>().velocity = Vector3.right * MoveSpeed;

        }
    }
}
