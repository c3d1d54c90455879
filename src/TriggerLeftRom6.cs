/*
 * Ends the flying room. When the Player or xcq tag enters, it destroys xcq, turns off
 * PlayerControlRom6, marks R6 with isdes and leaves the wing behind in rom6. Update then waits for
 * the player to stand still vertically below this trigger before restoring running. It also lifts
 * the wing at 3 units per second until its local y passes 6.75, then destroys it.
 */
using UnityEngine;

public class TriggerLeftRom6 : MonoBehaviour
{
    private GameObject player;
    //飞行状态
    private bool isrun;
    private bool isup;
    //各种赋值
    public GameObject rom6;
    public GameObject R6;
    public GameObject xcq;
    public GameObject wing;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        //垂直速度为0，说明角色脚踏实地，开始惩罚性跑道
        if (player.GetComponent<Rigidbody2D>().velocity.y == 0 && isrun)
        {
            // Landing above this trigger's height does not count; the player must be below it.
            if (player.transform.position.y < transform.position.y)
            {
                player.GetComponent<PlayerMove>().enabled = true;
                player.GetComponent<SkeletonAnimation>().AnimationName = "RUN";
                isrun = false;
            }
        }
        //此时isup为true
        //翅膀飞向高空后翅膀消失
        if (isup)
        {
            wing.transform.Translate(Vector2.up * 3 * Time.deltaTime);
            if(wing.transform.localPosition.y > 6.75f)
            {
                Destroy(wing);
                isup = false;
            }
        }
    }
    //角色和玩家碰撞，摧毁玩家上关道具，激活玩家脚本，玩家开始跑，isrun检测停地,翅膀离开玩家，isup 检测是否飞天
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" || other.tag == "xcq")
        {
            Destroy(xcq);
            rom6.GetComponent<PlayerControlRom6>().enabled = false;
            R6.GetComponent<DestoryItself>().isdes = true;
            isrun = true;
            isup = true;
            // Moving the wing under rom6 makes the 6.75 check measure its height within the room.
            wing.transform.parent = rom6.transform;
        }
        if (other.tag == "player")
        {
            R6.GetComponent<DestoryItself>().isdes = true;
        }
    }
}
