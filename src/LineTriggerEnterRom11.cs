/*
 * Starts the Rom11 descent on player entry. It resets the Spine animation, turns on y-axis camera
 * follow and PlayerControlRom11, and sets the player drifting down at 1.3 with gravity off. It
 * also spawns the jam prefab half a unit above the player.
 */
using UnityEngine;

public class LineTriggerEnterRom11 : MonoBehaviour
{
    public GameObject jam;
    GameObject camera1;
    public GameObject rom11;
    // Start is called before the first frame update
    void Start()
    {
        camera1 = GameObject.Find("Main Camera");
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player")
        {
            //update
            other.GetComponent<Spine.Unity.SkeletonAnimation>().Reset();
            other.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = null;
            camera1.GetComponent<FollowTarage>().enabled = true;
            camera1.GetComponent<FollowTarage>().CameraSet("y", 0);
            rom11.GetComponent<PlayerControlRom11>().enabled = true;
            //matter2d
            other.GetComponent<Rigidbody2D>().gravityScale = 0;
            // 1.3 is the same speed PlayerControlRom11 restores when input is released, so the
            // idle drift matches from the start.
            other.GetComponent<Rigidbody2D>().velocity = Vector2.down*1.3f;
            //demon
            Instantiate(jam, new Vector3(other.transform.position.x, other.transform.position.y+0.5f, -0.05f), new Quaternion(0,0,0,0));

        }
        
    }


}
