/*
 * While Playing, each press of Return, a joystick button 0 or the left mouse button plays UI sound
 * 3 if sound is on. It also launches the player up and right at (3, 3) and clears the animation.
 * WingEnter enables this script and TriggerLeftLevel3 disables it.
 */
using UnityEngine;

public class PlayerControlLevel3 : MonoBehaviour
{
    GameObject player;

    //声音
    AudioSource uisound;
    // Start is called before the first frame update
    void Start()
    {
        uisound = GameObject.Find("GameControler").GetComponent<AudioSource>();
        player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfoManager._instance.gamestate==GameState.Playing)
        {
            if (Input.GetKeyDown(KeyCode.JoystickButton0)||Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0)|| Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                //声音
                if (SaveInfo.soundopen)
                {
                    uisound.PlayOneShot(GameInfoManager._instance.UIsounds[3]);
                }
                // Velocity is replaced, not added to, so rapid presses do not stack.
                player.GetComponent<Rigidbody2D>().velocity = new Vector2(3,3);
                player.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = null;
            }
        }
    }
}
