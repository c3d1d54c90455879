/*
 * Ends the underwater room in three one-shot stages, driven by flags set on entry. The Player's
 * entry strips the swim state, sends the player rising with gravity -2 and tweens the camera near
 * this trigger. Update then re-enables camera follow once the player passes the camera. It turns
 * the rise into a fall once the player is 3.5 units above the trigger. Finally it restores running
 * after the player lands below 2.8 units and to the right of the trigger.
 */
using UnityEngine;

public class TriggerLeftRom7 : MonoBehaviour
{
    public GameObject rom7;
    public GameObject R7;
    private GameObject player;
    //速度检测
    private bool isleft;
    private bool isleft1;
    //摄像机跟随标记
    private bool iscfollow;
    public GameObject bg;
    private GameObject camera1;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        camera1 = GameObject.Find("Main Camera");
    }

    // Update is called once per frame
    void Update()
    {
        if (player.transform.position.x > camera1.transform.position.x && iscfollow)
        {
            camera1.GetComponent<FollowTarage>().enabled = true;
            camera1.GetComponent<FollowTarage>().CameraSet("x", 0);
            iscfollow = false;
        }
        //当角色的高度大于触发盒子时，进行跳跃欢脱
        if(player.transform.position.y > transform.position.y + 3.5f && isleft1)
        {
            player.GetComponent<Rigidbody2D>().gravityScale = 2;
            player.GetComponent<Rigidbody2D>().velocity = new Vector2(3, -0.5f);
            isleft1 = false;
        }

        if (isleft)
        {
            //检测player垂直速度，当角色脚踏实地并处于胜利线以下，开始奔跑
            if (player.GetComponent<Rigidbody2D>().velocity.y == 0)
            {
                if(player.transform.position.y < transform.position.y + 2.8f)
                {
                    if (player.transform.position.x > transform.position.x)
                    {
                        player.GetComponent<PlayerMove>().enabled = true;
                        player.GetComponent<SkeletonAnimation>().Reset();
                        player.GetComponent<SkeletonAnimation>().loop = true;
                        player.GetComponent<SkeletonAnimation>().AnimationName = "RUN";
                        isleft = false;
                    }
                }
                  
            }
        }
    }

    //摧毁游泳行头，激活开始碰撞触发盒子 isleft 代表角色水底奔跑状态，isleft1代表取消下潜状态
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            player.GetComponent<BoxCollider2D>().offset = new Vector2(0.2f,0.43f);
            //停止角色游泳脚本
            rom7.GetComponent<PlayerControlRom7>().enabled = false;
            //清除动画
            player.GetComponent<SkeletonAnimation>().AnimationName = null;
            player.GetComponent<SkeletonAnimation>().Reset();
            //障碍物隶属背景
            bg.transform.parent = rom7.transform;
            isleft = true;
            isleft1 = true;
            //跳跃的话相机会将障碍物看到，在此之前恢复摄像机
            iscfollow =true;

            // A gravity of -2 lifts the player until the check in Update catches them.
            other.GetComponent<Rigidbody2D>().gravityScale = -2f;
            R7.GetComponent<DestoryItself>().isdes = true;
            camera1.GetComponent<FollowTarage>().enabled = false;
            //角色跳跃碰到障碍物，摄像机返回
            iTween.MoveTo(camera1, iTween.Hash("y",transform.position.y+2,"x", transform.position.x + 3.1f,"time",0.7f));

        }
        if (other.tag == "player")
        {
            other.GetComponent<Rigidbody2D>().gravityScale = 2;
            R7.GetComponent<DestoryItself>().isdes = true;

        }
    }
}
