/*
 * Entry trigger of a room. On contact it spawns the next room at endp, hands it to door.enter, and
 * counts it in romnum. The Player tag starts the lift in TriggerEnterRom8Bhome and sets the coins
 * moving. The lowercase player tag sets istrigger instead, after which Update stops the player
 * once it passes bg and sets its gravity to -1.
 */
using UnityEngine;

public class TriggerEnterRom8 : MonoBehaviour
{
    public GameObject rom8;
    public GameObject endp;
    private GameObject nextrom;
    public DoorTrigger door;
    private GameObject camera1;
    public GameObject coins, coins1, coins2;
    private GameObject player;
    public GameObject bg;
    private bool istrigger;
    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Player");
        camera1 = GameObject.Find("Main Camera");
        nextrom = GameInfoManager._instance.NextRom();
    }

    // Update is called once per frame
    void Update()
    {
        // nextrom is redrawn while it shares the tag of this room's grandparent, so the next room
        // differs from this one.
        if (nextrom.tag == transform.parent.parent.tag)
        {
            nextrom = GameInfoManager._instance.NextRom();
        }
        // Runs once per istrigger: the player is pinned at bg's x, loses control, and rises under
        // gravity -1.
        if (player.transform.position.x > bg.transform.position.x && istrigger)
        {
            player.transform.position = new Vector3(bg.transform.position.x, player.transform.position.y, player.transform.position.z);
            istrigger = false;
            player.GetComponent<PlayerMove>().enabled = false;
            player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            player.GetComponent<Rigidbody2D>().gravityScale = -1;
            camera1.GetComponent<FollowTarage>().CameraSet("all", 0);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {

            camera1.GetComponent<FollowTarage>().enabled = true;
            coins.GetComponent<CoinsMove>().enabled = true;
            coins1.GetComponent<CoinsMove>().enabled = true;
            coins2.GetComponent<CoinsMove>().enabled = true;
            rom8.GetComponent<TriggerEnterRom8Bhome>().enabled = true;
            other.gameObject.GetComponent<PlayerMove>().enabled = false;
            other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 8);
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum++;
        }
        // Tags are compared case-sensitively, so Player and player take separate branches.
        if (other.tag == "player")
        {

            istrigger = true;
            rom8.GetComponent<Rigidbody2D>().gravityScale = 0;
            rom8.transform.Find("ding").GetComponent<BoxCollider2D>().enabled = false;
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum++;
        }
    }
}
