/*
 * Closes a Rom10 room and spawns the next one. Start draws nextrom from GameInfoManager.NextRom.
 * On entry the room is instantiated at endp, stored in door.enter and romnum is incremented. A
 * Player gets a non-looping JUMP arc with PlayerMove off; a lowercase player is shifted forward,
 * dropped with gravity off and the camera is set to "all".
 */
using UnityEngine;

public class TriggerEnterRom10 : MonoBehaviour
{
    public GameObject endp;//装载角色的位置
    public DoorTrigger door;
    GameObject camera1;

    //存储下一个关卡的位置
    GameObject nextrom;

    // Start is called before the first frame update
    void Start()
    {
        nextrom = GameInfoManager._instance.NextRom();
        camera1 = GameObject.Find("Main Camera");
    }

    // Update is called once per frame
    void Update()
    {
        // The candidate is redrawn while its tag matches this trigger's grandparent tag, one draw
        // per frame, so a room is not followed by one with the same tag.
        if (nextrom.tag==transform.parent.parent.tag)
        {
            nextrom = GameInfoManager._instance.NextRom();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag=="Player")
        {
            other.GetComponent<PlayerMove>().enabled = false;
            //设置变量
            other.GetComponent<Spine.Unity.SkeletonAnimation>().loop = false;
            other.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "JUMP";
            other.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 1);

            //生成门
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            // Rooms spawned after this read the new count in their Start, for example in the
            // romnum / 3 speed tiers.
            GameInfoManager._instance.romnum++;
        }
        if (other.tag=="player")
        {
            other.GetComponent<Rigidbody2D>().gravityScale = 0;
            other.GetComponent<PlayerMove>().enabled = false;
            other.transform.position = new Vector3(other.transform.position.x + 1,
              other.transform.position.y, other.transform.position.z);
            other.GetComponent<Rigidbody2D>().velocity = new Vector2(0.5f, -7);
            //生成门
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum++;
            camera1.GetComponent<FollowTarage>().CameraSet("all", 0);
        }
    }
}
