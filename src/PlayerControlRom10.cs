/*
 * Moves the player sideways between two positions on each press while Playing, with a UI sound if
 * sound is on. Each press flips the sign of offset, mirrors the player's x scale and shifts x by
 * the new offset. LineTriggerEnterRom10 enables this script.
 */
using UnityEngine;

public class PlayerControlRom10 : MonoBehaviour
{
    public float offset;
    GameObject player;
    //声音
    AudioSource uisound;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        uisound = GameObject.Find("GameControler").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton0)|| Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                //声音
                if (SaveInfo.soundopen)
                {
                    uisound.PlayOneShot(GameInfoManager._instance.UIsounds[3]);
                }
                // Negating before the move makes presses alternate. Starting from offset 1.5, the
                // first press shifts by -1.5 and the next by +1.5, returning to the start.
                offset = -offset;
                player.transform.localScale = new Vector3(-player.transform.localScale.x, player.transform.localScale.y, 1);
                player.transform.position = new Vector3(player.transform.position.x + offset, player.transform.position.y, player.transform.position.z);
            }

        }
    }
}
