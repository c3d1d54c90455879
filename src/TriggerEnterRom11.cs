/*
 * Closes the Rom11 room and spawns the next. Like the other room triggers, it redraws nextrom each
 * frame while its tag matches the grandparent's tag. On Player entry it starts CoinsMove on both
 * coin objects, destroys jam, spawns the room into door.enter and bumps romnum. It then launches a
 * non-looping JUMP at (4, 5) with PlayerMove off. The lowercase player branch skips coins and jam
 * and drops the player instead.
 */
using UnityEngine;

public class TriggerEnterRom11 : MonoBehaviour
{
    public GameObject jam;
    public GameObject endp;//装载角色的位置
    public DoorTrigger door;//门的脚本
    public GameObject coins;
    public GameObject coins1;
    GameObject camera1;

    //存储下一个关卡的位置
    GameObject nextrom;

    // Start is called before the first frame update
    void Start()
    {
        camera1 = GameObject.Find("Main Camera");
        nextrom = GameInfoManager._instance.NextRom();
    }

    // Update is called once per frame
    void Update()
    {
        if (nextrom.tag == transform.parent.parent.tag)
        {
            nextrom = GameInfoManager._instance.NextRom();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            coins.GetComponent<CoinsMove>().enabled = true;
            coins1.GetComponent<CoinsMove>().enabled = true;
            Destroy(jam);
            //生成门；
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            // The spawned room's Start runs after this call, so its scripts see the incremented
            // count.
            GameInfoManager._instance.romnum++;
            //设置变量
            other.GetComponent<PlayerMove>().enabled = false;
            other.GetComponent<Spine.Unity.SkeletonAnimation>().loop = false;
            other.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "JUMP";
            // PlayerMove is off first so it cannot overwrite this launch velocity.
            other.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 5);
        }
        if (other.tag == "player")
        {
            other.GetComponent<Rigidbody2D>().gravityScale = 0;
            other.GetComponent<PlayerMove>().enabled = false;
            other.transform.position = new Vector3(other.transform.position.x + 1,
              other.transform.position.y, other.transform.position.z);
            // Gravity is zeroed just before, so this downward velocity stays constant.
            other.GetComponent<Rigidbody2D>().velocity = new Vector2(0.5f, -7);
            //生成门
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum++;
            camera1.GetComponent<FollowTarage>().CameraSet("all", 0);
        }
    }
}
