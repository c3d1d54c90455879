/*
 * Launches the Player upward with (3, 5) velocity on every press of Return, a joystick button or
 * the mouse while Playing, with no limit on repeats. The player goes back to running once vertical
 * velocity is exactly 0. TriggerEnterRom6 enables this component and TriggerLeftRom6 disables it.
 */
using UnityEngine;

public class PlayerControlRom6 : MonoBehaviour
{
    public GameObject xcq;  //筷子玩家
    private GameObject player;
    private AudioSource uisound;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        //变为发射的动画
        xcq.GetComponent<SkeletonAnimation>().AnimationName = "xi";
        uisound = GameObject.Find("GameControler").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        //监听，按下 屏幕 手柄 回车，开始飞行，切动画
        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                if (SaveInfo.soundopen)
                {
                    uisound.PlayOneShot(GameInfoManager._instance.UIsounds[3]);
                }
                player.GetComponent<PlayerMove>().enabled = false;
                player.GetComponent<Rigidbody2D>().velocity = new Vector2(3.0f, 5.0f);
                player.GetComponent<SkeletonAnimation>().loop = false;
                // Clearing the name first means the JUMP assignment is never a same-name
                // assignment, even when an earlier press has already set JUMP.
                player.GetComponent<SkeletonAnimation>().AnimationName = null;
                player.GetComponent<SkeletonAnimation>().AnimationName = "JUMP";
            }
            //发射结束开始跑
            if(player.GetComponent<Rigidbody2D>().velocity.y == 0)
            {
                player.GetComponent<PlayerMove>().enabled = true;
                player.GetComponent<SkeletonAnimation>().loop = true;
                player.GetComponent<SkeletonAnimation>().AnimationName = "RUN";
            }
        }
    }
}
