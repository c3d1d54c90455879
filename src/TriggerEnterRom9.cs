/*
 * Entry trigger of a room with a shark. The Player tag turns on x-following for the camera, the
 * shark's movement and the room's PlayerControlRom7 controller, and stops the player. The
 * lowercase player tag makes the player rise with gravity -1.5 and turns off the shark's collider.
 * Both tags spawn the next room at endp, give it to door.enter, and add one to romnum.
 */
using UnityEngine;

public class TriggerEnterRom9 : MonoBehaviour
{
    public GameObject Shark;
    public GameObject rom9;
    public GameObject endp;
    private GameObject nextrom;
    public DoorTrigger door;
    private GameObject camera1;
    // Use this for initialization
    void Start()
    {
        camera1 = GameObject.Find("Main Camera");

        nextrom = GameInfoManager._instance.NextRom();
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps redrawing nextrom while it has this room's grandparent tag, so the same room is
        // not spawned next.
        if (nextrom.tag == transform.parent.parent.tag)
        {
            nextrom = GameInfoManager._instance.NextRom();
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            camera1.GetComponent<FollowTarage>().enabled = true;
            camera1.GetComponent<FollowTarage>().CameraSet("x", 2);
            Shark.GetComponent<SharkMove>().enabled = true;
            rom9.GetComponent<PlayerControlRom7>().enabled = true;
            other.GetComponent<PlayerMove>().enabled = false;
            other.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum++;
        }
        if (other.tag == "player")
        {

            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum++;
            other.GetComponent<Rigidbody2D>().gravityScale = -1.5f;
            Shark.GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
