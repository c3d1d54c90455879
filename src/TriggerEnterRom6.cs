/*
 * Starts the flying room and the next room when something enters this trigger. For the Player tag
 * it launches the player with (3, 5) velocity, hands control to PlayerControlRom6, spawns the next
 * room and raises romnum. It also reparents the wing and xcq onto the player so they travel with
 * it. For the lowercase player tag it only spawns the next room, sets gravity scale to 2 and turns
 * off xcq's collider. Update redraws from NextRom while the next room's tag equals this object's
 * grandparent's tag.
 */
using UnityEngine;

public class TriggerEnterRom6 : MonoBehaviour
{
    public GameObject rom6;
    public GameObject wing;
    public GameObject xcq;
    public GameObject endp;
    private GameObject nextrom;
    public DoorTrigger door;
    private GameObject camera1;
    // Start is called before the first frame update
    void Start()
    {
        camera1 = GameObject.Find("Main Camera");
        nextrom = GameInfoManager._instance.NextRom();
        // xcq holds the jingzhi animation until the player arrives and the trigger switches it to
        // xi.
        xcq.GetComponent<SkeletonAnimation>().AnimationName = "jingzhi";

    }

    // Update is called once per frame
    void Update()
    {
        if (nextrom.tag == transform.parent.parent.tag)
        {
            nextrom = GameInfoManager._instance.NextRom();
        }
    }
    //机器人碰撞后翅膀跟随开始飞行，生成下一关
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            camera1.GetComponent<FollowTarage>().enabled = true;
            rom6.GetComponent<PlayerControlRom6>().enabled = true;
            // PlayerMove is turned off before the launch velocity is set, and PlayerControlRom6
            // turns it back on once vertical velocity returns to 0.
            other.GetComponent<PlayerMove>().enabled = false;
            other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(3.0f, 5.0f);
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum++;
            wing.transform.parent = other.transform;
            xcq.transform.parent = other.transform;

            // This default wing offset stays unless the skeleton data asset name exactly matches
            // one of the names below. The names all differ, so at most one override applies.
            wing.transform.localPosition = new Vector3(0f, 1.05f, 0.1f);
            //机娘特殊，做下判断
            if (other.gameObject.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "RG")
            {
                wing.transform.localPosition = new Vector3(0.2f, 1.5f, 0.1f);
            }
            if (other.gameObject.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "NYBJL")
            {
                wing.transform.localPosition = new Vector3(0f, 1.3f, 0.1f);
            }
            if (other.gameObject.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "NLS")
            {
                wing.transform.localPosition = new Vector3(0.3f, 0.9f, 0.1f);
            }
            if (other.gameObject.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "FTY")
            {
                wing.transform.localPosition = new Vector3(0.3f, 1.1f, 0.1f);
            }
            if (other.gameObject.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "CHY")
            {
                wing.transform.localPosition = new Vector3(0f, 0.85f, 0.1f);
            }
            if (other.gameObject.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "XR")
            {
                wing.transform.localPosition = new Vector3(0.2f, 1.1f, 0.1f);
            }
            if (other.gameObject.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "SRS")
            {
                wing.transform.localPosition = new Vector3(0.2f, 1.17f, 0.1f);
            }
            if (other.gameObject.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "HCXS")
            {
                wing.transform.localPosition = new Vector3(0f, 0.95f, 0.1f);
            }
            if (other.gameObject.GetComponent<SkeletonAnimation>().skeletonDataAsset.name == "FLKBB")
            {
                wing.transform.localPosition = new Vector3(0.1f, 1f, 0.1f);
            }
            // xcq sits at the same offset on the player whichever skeleton is used; npcTrigger
            // later looks up a child named xcq under the player.
            xcq.transform.localPosition = new Vector3(0.25f, 0.5f, 0.1f);
            xcq.GetComponent<SkeletonAnimation>().AnimationName = "xi";
            other.gameObject.GetComponent<SkeletonAnimation>().loop = false;
            other.gameObject.GetComponent<SkeletonAnimation>().AnimationName = "JUMP";
        }
        if (other.tag == "player")
        {
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum++;
            other.GetComponent<Rigidbody2D>().gravityScale = 2f;
            // With its collider off, xcq no longer sets off the xcq-tag checks in npcTrigger and
            // TriggerLeftRom6.
            xcq.GetComponent<BoxCollider2D>().enabled = false;

        }
    }
}
