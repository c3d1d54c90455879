/*
 * Gives the Player a double jump while the game is Playing. Each of up to two presses of Return, a
 * joystick button or the mouse turns off PlayerMove, replaces the velocity with (4, 8) and plays
 * JUMP. Falling while high above the parent switches to a faster JUMP_2. A vertical velocity of
 * exactly 0 counts as landing, which resets the count and restores running. TriggerEnter enables
 * this component and TriggerLeftRom5 disables it.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    private GameObject Player;
    private int jump = 0;
    private AudioSource uisound;
    // Start is called before the first frame update
    void Start()
    {
        uisound = GameObject.Find("GameControler").GetComponent<AudioSource>();
        Player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {
            //按下 屏幕,手柄,回车 进行二段跳跃
            if (jump < 2)
            {
                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Joystick1Button0))
                {
                    if (SaveInfo.soundopen)
                    {
                        uisound.PlayOneShot(GameInfoManager._instance.UIsounds[3]);
                    }
                    // jump goes 0 → 1 → 2, and a third press is ignored until the landing check
                    // sets it back to 0.
                    jump++;
                    Player.GetComponent<PlayerMove>().enabled = false;
                    // The velocity is replaced, not added to, so a second press in mid-air
                    // restarts the full upward speed.
                    Player.GetComponent<Rigidbody2D>().velocity = new Vector2(4.0f, 8.0f);
                    Player.GetComponent<SkeletonAnimation>().loop = false;
                    Player.GetComponent<SkeletonAnimation>().timeScale = 1f;
                    Player.GetComponent<SkeletonAnimation>().AnimationName = "JUMP";
                }
            }
            //player在跳跃下坠阶段
            if (Player.GetComponent<Rigidbody2D>().velocity.y < 0)
            {
                // JUMP_2 plays only while the player is more than one unit above this object's
                // parent.
                if (Player.transform.position.y > transform.parent.transform.position.y + 1)
                {
                    Player.GetComponent<SkeletonAnimation>().timeScale = 2f;
                    Player.GetComponent<SkeletonAnimation>().AnimationName = "JUMP_2";
                }
            }
            //player落地后 面对新的障碍 执行跳跃叠罗汉的需要
            //重置跳跃次数，设置动画
            if (Player.GetComponent<Rigidbody2D>().velocity.y == 0)
            {
                jump = 0;
                Player.GetComponent<SkeletonAnimation>().loop = true;
                Player.GetComponent<SkeletonAnimation>().timeScale = 1f;
                Player.GetComponent<SkeletonAnimation>().AnimationName = "RUN";
                Player.GetComponent<PlayerMove>().enabled = true;
            }
        }
    }
}
