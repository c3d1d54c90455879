/*
 * Lets the player speed up the Rom11 descent while Playing. A press sets velocity straight down at
 * 3 and plays UI sound 3 if sound is on; a release sets it back to 1.3. LineTriggerEnterRom11
 * enables this script and EndTriggerRom11 disables it.
 */
using UnityEngine;

public class PlayerControlRom11 : MonoBehaviour
{
    GameObject player;
    private AudioSource uisound;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        uisound = GameObject.Find("GameControler").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfoManager._instance.gamestate==GameState.Playing)
        {
            if (Input.GetKeyDown(KeyCode.Return)|| Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetMouseButtonDown(0)|| Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                //声音
                if (SaveInfo.soundopen)
                {
                    uisound.PlayOneShot(GameInfoManager._instance.UIsounds[3]);
                }
                // Setting velocity directly drops any horizontal motion. Gravity is zero in this
                // section, so the speed holds until release.
                player.GetComponent<Rigidbody2D>().velocity = Vector2.down * 3;
            }
            if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.JoystickButton0) || Input.GetMouseButtonUp(0)|| Input.GetKeyUp(KeyCode.Joystick1Button0))
            {
                player.GetComponent<Rigidbody2D>().velocity = Vector2.down * 1.3f;
            }
        }
    }
}
