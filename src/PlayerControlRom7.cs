/*
 * Runs the underwater stretch for the Player while Playing. The player drifts right by
 * translation, and gravity scale falls toward -1 so the player floats up. Holding Return, a
 * joystick button or the mouse forces a straight dive at 3 units per second, and each press spawns
 * a splash. The camera resumes following once the player passes its x position. TriggerEnterRom7
 * enables this component and TriggerLeftRom7 disables it.
 */
using UnityEngine;

public class PlayerControlRom7 : MonoBehaviour
{
    //按下 屏幕 手柄 回车 ，朝底下泡泡移动
    private bool isdown;
    private GameObject player;
    private GameObject camera1;
    public GameObject water;
    private AudioSource uisound;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        camera1 = GameObject.Find("Main Camera");
        uisound = GameObject.Find("GameControler").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(GameInfoManager._instance.gamestate == GameState.Playing)
        {
            //摄像机跟随，重力逐渐变为向上，通过平移来模拟游泳
            if (player.transform.position.x > camera1.transform.position.x)
            {
                camera1.GetComponent<FollowTarage>().enabled = true;
                camera1.GetComponent<FollowTarage>().CameraSet("x", 0);
            }
            // Lowers gravity scale by 4 per second until it reaches -1 or below. From 2 this takes
            // about 0.75 s, and the last step may end slightly under -1.
            if (player.GetComponent<Rigidbody2D>().gravityScale > -1)
            {
                player.GetComponent<Rigidbody2D>().gravityScale -= 4f * Time.deltaTime;
            }
            // Forward motion uses Translate, so the dive's velocity x of 0 below does not stop it.
            player.transform.Translate(Vector2.right * 2 * Time.deltaTime);
            //如果在下潜就获得 垂直向下的速度
            if (isdown)
            {
                // This velocity is set every frame while the input is held, so it overrides both
                // gravity and any rise.
                player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -3);
            }
            //不下潜时播放游泳动画
            else
            {
                player.GetComponent<SkeletonAnimation>().AnimationName = "SWIM";
            }
            //按下 屏幕 手柄 回车，开始下潜，生成水花
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                if (SaveInfo.soundopen)
                {
                    uisound.PlayOneShot(GameInfoManager._instance.UIsounds[3]);
                }
                isdown = true;
                Instantiate(water, new Vector3(player.transform.position.x, player.transform.position.y, -0.1f), new Quaternion(0, 0, 0, 0));
                
            }
            //放手停止下潜
            if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.JoystickButton0) || Input.GetMouseButtonUp(0) || Input.GetKeyUp(KeyCode.Joystick1Button0))
            {
                isdown = false;
                
            }
        }
    }
}
