/*
 * Acts as a cask the player lands in. On contact the cask starts moving, and the player's own
 * movement and physics are frozen. The player is then attached as a child of the cask, so the
 * room's PlayerControlRom4 can later fire it from the cask's angle.
 */
using UnityEngine;

public class IntoCask : MonoBehaviour {
    public GameObject rom4;
	// Use this for initialization
	void Start () {
        // Only casks placed beyond local x 5 get a random height between -1.5 and 1.2.
        if (transform.localPosition.x>5)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, Random.Range(-1.5f, 1.2f), transform.localPosition.z);
        }
	}
	void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            GetComponent<CaskMove>().enabled = true;
            rom4.GetComponent<PlayerControlRom4>().enabled = true;
            rom4.GetComponent<PlayerControlRom4>().isready = true;
            other.gameObject.GetComponent<PlayerMove>().enabled = false;
            other.gameObject.GetComponent<Rigidbody2D>().gravityScale =0;
             other.gameObject.GetComponent<Rigidbody2D>().velocity=Vector2.zero;
             other.transform.eulerAngles = new Vector3(0, 0, 0);
             // The player is placed 0.5 below the cask centre and then parented to it. This lets
             // it ride the cask's movement with gravity and velocity at zero.
             other.gameObject.transform.position = new Vector3(transform.position.x, transform.position.y - 0.5f, other.transform.position.z);
           other.transform.parent = transform;
           other.gameObject.GetComponent<SkeletonAnimation>().AnimationName = null;
           GameInfoManager._instance.isrom4 = true;

        }
    }
}
