/*
 * Starts the flight section and queues the next room. nextrom is drawn in Start and redrawn each
 * frame while its tag matches this trigger's grandparent tag. On Player entry, PlayerMove is
 * turned off, gravity set to 1 and PlayerControlLevel3 enabled with an opening (3, 3) kick. The
 * next room is spawned into door.enter and romnum is bumped. The wing is then attached at a
 * per-skeleton offset, the animation is cleared and the camera follows on x. TriggerLeftLevel3
 * later reverses the wing and control changes.
 */
using UnityEngine;

public class WingEnter : MonoBehaviour
{
    public GameObject Level3;
    public GameObject endp;//装载角色的位置
    public GameObject wing;
    public DoorTrigger door;//门的脚本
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
        // transform.parent.transform.parent is the grandparent, the same object the other room
        // triggers compare against.
        if (nextrom.tag == transform.parent.transform.parent.tag)
        {
            nextrom = GameInfoManager._instance.NextRom();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            
            other.gameObject.GetComponent<PlayerMove>().enabled = false;
            other.GetComponent<Rigidbody2D>().gravityScale = 1;
            Level3.GetComponent<PlayerControlLevel3>().enabled = true;
            // This matches the (3, 3) velocity PlayerControlLevel3 applies on each press, so the
            // first flap happens on entry.
            other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 3f);
            //生成门；
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum++;

            //设置翅膀的初始化父对象
            wing.transform.parent = other.transform;
            //人物不同翅膀的位置;
            wing.transform.localPosition = new Vector3(0, 1.05f, 0.1f);
            // The names are distinct, so at most one check matches and replaces the default. A new
            // character skin needs its own check here, or it gets the default.
            if (other.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset.name == "RG")
            {
                wing.transform.localPosition = new Vector3(0.2f, 1.5f, 0.1f);
            }
            if (other.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset.name == "NYBJL")
            {
                wing.transform.localPosition = new Vector3(0, 1.3f, 0.1f);
            }
            if (other.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset.name == "NLS")
            {
                wing.transform.localPosition = new Vector3(0.3f, 0.9f, 0.1f);
            }

            if (other.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset.name == "FTY")
            {
                wing.transform.localPosition = new Vector3(0.3f, 1.1f, 0.1f);
            }
            if (other.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset.name == "CHY")
            {
                wing.transform.localPosition = new Vector3(0, 0.85f, 0.1f);
            }
            if (other.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset.name == "XR")
            {
                wing.transform.localPosition = new Vector3(0.2f, 1.1f, 0.1f);
            }
            if (other.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset.name == "SRS")
            {
                wing.transform.localPosition = new Vector3(0.2f, 1.17f, 0.1f);
            }
            if (other.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset.name == "HCXS")
            {
                wing.transform.localPosition = new Vector3(0, 0.95f, 0.1f);
            }
            if (other.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().skeletonDataAsset.name == "FLKBB")
            {
                wing.transform.localPosition = new Vector3(0.1f, 1f, 0.1f);
            }
            //设置变量
            other.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().loop = false;
            // With loop off and no animation name, no animation plays during flight.
            // TriggerLeftLevel3 restores a looping RUN on landing.
            other.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = null;

            camera1.GetComponent<FollowTarage>().enabled = true;
            camera1.GetComponent<FollowTarage>().CameraSet("x", 0);
        }
        // The lowercase branch skips the wing and control setup. It only lifts the player 0.1 with
        // gravity off, then spawns the room and bumps romnum.
        if (other.tag=="player")
        {  
            other.GetComponent<Rigidbody2D>().gravityScale = 0;
            other.transform.position = new Vector3(other.transform.position.x,
               other.transform.position.y+0.1f, other.transform.position.z);
            //生成门
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum++;
            
        }
    }
}
