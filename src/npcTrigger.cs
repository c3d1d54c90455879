/*
 * Moves an npc relative to the Player while rom6 exists. A gap under 1.5 units in x pulls the npc
 * toward the player. Once the player's x is more than one unit past the npc's, Update freezes the
 * player and sets gamestate to Revive. A hit from an xcq-tagged collider plays BEIXI and destroys
 * the npc after 0.5 s.
 */
using UnityEngine;

public class npcTrigger : MonoBehaviour
{
    private GameObject player;
    public GameObject rom6;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
    }
    //靠近player后逐步追赶player
    void Update()
    {
        //机器人碰到障碍效果停止后，此盒子失效
        if (player.tag == "player")
        {
            // This disables this same component, but the rest of this frame's Update still runs.
            GetComponent<npcTrigger>().enabled = false;
        }
        //当场上角色与npc相差不到1.5身位时，npc追赶角色
        if (rom6 != null)
        {
            if (transform.position.x - player.transform.position.x < 1.5f)
            {
                // Each frame closes 1.5 × deltaTime of the gap, which is about 2.5% at 60 frames
                // per second.
                transform.position = Vector3.Lerp(transform.position, player.transform.position, 1.5f * Time.deltaTime);
            }
        }

        //boss靠近玩家，玩家停滞，转换动画。
        if (transform.position.x < player.transform.position.x - 1 && rom6 != null)
        {
            player.GetComponent<PlayerMove>().enabled = false;
            player.GetComponent<Rigidbody2D>().gravityScale = 0;
            player.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            player.GetComponent<SkeletonAnimation>().AnimationName = null;
            player.transform.Find("xcq").GetComponent<BoxCollider2D>().enabled = false;
            GameInfoManager._instance.gamestate = GameState.Revive;
            
            
        }
    }

    //被筷子射到，动画，消失
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "xcq")
        {
            // Turning off the collider first stops a second hit from restarting the animation and
            // the Invoke.
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<SkeletonAnimation>().AnimationName = "BEIXI";
            Invoke("des", 0.5f);
        }
    }
    void end()
    {
        GameInfoManager._instance.Endui.SetActive(true);
    }
    void des()
    {
        Destroy( gameObject);
    }
}
