/*
 * Ends the flight section on player entry. It disables PlayerControlLevel3, moves the wing from
 * the player back under level3, marks R2 through isdes, restores gravity 2 and raises isleft and
 * istop. Update handles the two flags separately: once the player lands, PlayerMove and a looping
 * RUN return; meanwhile the wing rises at 3 units per second until its local y passes 6.75 and is
 * destroyed.
 */
using UnityEngine;

public class TriggerLeftLevel3 : MonoBehaviour
{
    public GameObject level3;
    GameObject player;
    public GameObject wing;
    bool isleft, istop;
    public GameObject R2;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // Exact zero y velocity counts as landed. Clearing isleft makes the restore run once.
        if (player.GetComponent<Rigidbody2D>().velocity.y == 0 && isleft)
        {
            player.GetComponent<Spine.Unity.SkeletonAnimation>().loop = true;
            player.GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "RUN";
            player.gameObject.GetComponent<PlayerMove>().enabled = true;
            isleft = false;
        }
        if (istop)
        {
            wing.transform.Translate(Vector2.up * 3 * Time.deltaTime);
            if (wing.transform.localPosition.y > 6.75f)
            {
                Destroy(wing);
                istop = false;
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            
            isleft = true;
            istop = true;
            level3.GetComponent<PlayerControlLevel3>().enabled = false;

            // Detaching the wing from the player, where WingEnter placed it, lets it rise on its
            // own instead of following the player.
            wing.transform.parent = level3.transform;
            //destoryitseslf
            R2.GetComponent<DestoryItself>().isdes = true;
            
            other.GetComponent<Rigidbody2D>().gravityScale = 2;

        }

        // Lowercase "player" only gets gravity 1 and the R2 flag, with no wing or animation
        // changes.
        if (other.tag=="player")
        {
            other.GetComponent<Rigidbody2D>().gravityScale = 1;
            R2.GetComponent<DestoryItself>().isdes = true;
        }
    }
}
