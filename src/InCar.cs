/*
 * Seats the player in the car when it enters this trigger. The player's Rigidbody2D is put to
 * sleep with zero gravity and velocity, its BoxCollider2D and the camera's FollowTarage are turned
 * off, and the player is reparented under this trigger's parent. PlayerControlRom3 then takes over
 * and isrom3 is set.
 */
using UnityEngine;

public class InCar : MonoBehaviour
{

    public GameObject rom3;
    public GameObject bg;
    private GameObject camera1;
    // Start is called before the first frame update
    void Start()
    {
        camera1 = GameObject.Find("Main Camera");
    }
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.tag=="Player")
        {//刚性
            other.GetComponent<Rigidbody2D>().Sleep();
            //matter
            camera1.GetComponent<FollowTarage>().enabled = false;
            other.gameObject.transform.parent = transform.parent.transform;
            other.GetComponent<Rigidbody2D>().gravityScale = 0;
            other.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            other.GetComponent<BoxCollider2D>().enabled = false;
            //spine
            other.GetComponent<Spine.Unity.SkeletonAnimation>().Reset();
            // After Reset, a null animation name leaves the seated character without a running
            // animation.
            other.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = null;
            rom3.GetComponent<PlayerControlRom3>().enabled = true;

            GameInfoManager._instance.isrom3 = true;
        }
    }
}
