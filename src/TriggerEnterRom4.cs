/*
 * Spawns the next room when something reaches this trigger and increases romnum, which sets the
 * cask speed tier. A Player-tagged entry also enables camera following. A player-tagged entry
 * instead gets gravity scale 2, and until isrom4 is set its height is held at no lower than 2.5
 * below this trigger.
 */
using UnityEngine;

public class TriggerEnterRom4 : MonoBehaviour {

    public GameObject bg;
   private GameObject camera1;
   public GameObject endp;
    public DoorTrigger door;
    private GameObject player;
    public bool isrom4;
    private GameObject nextrom;
	// Use this for initialization
	void Start () {
        camera1 = GameObject.Find("Main Camera");
        player= GameObject.Find("Player");
        nextrom = GameInfoManager._instance.NextRom();
	}
	
	// Update is called once per frame
	void Update () {
        // The next room is picked again each frame while its tag matches this room root's tag, so
        // the spawned room has a different tag from the current one.
        if (nextrom.tag == transform.parent.parent.tag)
        {
            nextrom = GameInfoManager._instance.NextRom();
        }
        if (player.tag == "player"&&!isrom4)
        {
            if (player.transform.position.y < transform.position.y - 2.5f)
            {
                player.transform.position = new Vector3(player.transform.position.x,transform.position.y-2.5f,player.transform.position.z);
            }
        }
	}
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            
           
              camera1.GetComponent<FollowTarage>().enabled = true;
              // The new room is spawned at endp and handed to the door's enter field.
              door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum = GameInfoManager._instance.romnum + 1;
        }
        if (other.tag == "player")
        {
            other.GetComponent<Rigidbody2D>().gravityScale = 2;
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);
            GameInfoManager._instance.romnum = GameInfoManager._instance.romnum + 1;
        }
    }
}
