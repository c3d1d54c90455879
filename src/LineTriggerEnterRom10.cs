/*
 * Starts the Rom10 descent when the player enters. The roll object is attached to the player,
 * PlayerControlRom10 and y-axis camera follow are turned on, and the player falls at a fixed speed
 * with gravity off.
 */
using UnityEngine;

public class LineTriggerEnterRom10 : MonoBehaviour
{
    GameObject camera1;
    public GameObject rom10;
    public GameObject roll;
    private float speed;
    // Start is called before the first frame update
    void Start()
    {
        // Speed tiers use integer division: romnum 4 gives 1, so speed 2; romnum 7 gives 2, so
        // speed 2.5; romnum 9 gives 3, so speed 3.
        if (GameInfoManager._instance.romnum/ 3 < 2)
        {
            speed = 2;
        }
        if (GameInfoManager._instance.romnum/ 3 == 2)
        {
            speed =2.5f;
        }
        if (GameInfoManager._instance.romnum / 3 > 2)
        {
            speed = 3;
        }
        camera1 = GameObject.Find("Main Camera");
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player")
        {
            //设置spine
            roll.transform.parent = other.transform;
            other.GetComponent<Spine.Unity.SkeletonAnimation>().Reset();
            //update
            rom10.GetComponent<PlayerControlRom10>().enabled = true;
            camera1.GetComponent<FollowTarage>().enabled = true;
            camera1.GetComponent<FollowTarage>().CameraSet("y", 0);
            //matter2D
            other.GetComponent<Rigidbody2D>().gravityScale = 0;
            // With gravityScale 0 this velocity stays constant until something else changes it.
            other.GetComponent<Rigidbody2D>().velocity = Vector2.down * speed;
        }
        
    }


}
