/*
 * Exit trigger of a room. It flags R8 for removal through DestoryItself.isdes, and for the Player
 * tag it also switches off the lift script. While the object named Player is tagged player, Update
 * gives back movement and gravity 2 once the player is higher than 1.8 below this trigger.
 */
using UnityEngine;

public class TriggerLeftRom8 : MonoBehaviour
{
    public GameObject rom8;
    public GameObject R8;
    private GameObject player;
    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (player.tag == "player")
        {
            if (player.transform.position.y > transform.position.y - 1.8f)
            {
                player.GetComponent<PlayerMove>().enabled = true;
                player.GetComponent<Rigidbody2D>().gravityScale = 2;
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            rom8.GetComponent<TriggerEnterRom8Bhome>().enabled = false;
            R8.GetComponent<DestoryItself>().isdes = true;
        }
        if (other.tag == "player")
        {
            R8.GetComponent<DestoryItself>().isdes = true;
        }
    }
}
