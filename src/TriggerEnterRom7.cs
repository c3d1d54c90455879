/*
 * Starts the underwater room and the next room when something enters this trigger. The Player tag
 * hands control to PlayerControlRom7 and tweens the camera to the background. The lowercase player
 * tag gets a slight upward gravity instead. Both spawn the next room at endp and raise romnum.
 */
using UnityEngine;

public class TriggerEnterRom7 : MonoBehaviour
{
    //生成下一关并移动摄像机到背景
    public GameObject rom7;
    public GameObject endp;
    private GameObject nextrom;
    public DoorTrigger door;
    private GameObject camera1;
    public GameObject bg;
    // Start is called before the first frame update
    void Start()
    {
        nextrom = GameInfoManager._instance.NextRom();
        camera1 = GameObject.Find("Main Camera");
        
    }

    // Update is called once per frame
    void Update()
    {
        if (nextrom.tag == transform.parent.transform.parent.tag)
        {
            nextrom = GameInfoManager._instance.NextRom();
        }
    }
    //玩家碰撞生成下一关，摄像机移到背景
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            //停止设置，激活对象，摄像机动作
            camera1.GetComponent<FollowTarage>().enabled = false;
            rom7.GetComponent<PlayerControlRom7>().enabled = true;
            other.GetComponent<PlayerMove>().enabled = false;
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum++;
            // The camera ends 3.1 units left of bg, at bg's height, after 0.5 s.
            iTween.MoveTo(camera1, iTween.Hash("y", bg.transform.position.y, "x", bg.transform.position.x - 3.1f, "time", 0.5f));


        }
        //机器人碰撞后生成下一关，让player的重力变为向上，暂时取消碰撞体
        if (other.tag == "player")
        {
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum++;
            rom7.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<Rigidbody2D>().gravityScale = -0.1f;

        }
    }
}
