using UnityEngine;

/// <summary>
/// One-time ladder hint: the first time the player touches it, the player is frozen until four
/// seconds of Playing game state have passed.
/// </summary>
public class Ladertips : MonoBehaviour
{
    public GameObject tips;
    public int index;

    private float timer;
    private GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        // The first-time flag is cleared as soon as the hint loads, so the hint never appears on a
        // later load, even if it was never reached.
        if (LoadInfos._instance.getXmlisfirst(index.ToString()))
        {
            FixRoleInfo._instance.updateisfirst(index.ToString());
        }
        else
            Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (tips.activeInHierarchy)
        {
            if (GameInfoManager._instance.gamestate == GameState.Playing)
            {
                // Timer counts down from 0 and only while the game state is Playing, so a paused
                // game does not use up the four seconds.
                timer -= Time.deltaTime;
                if (timer < -4.0f)
                {
                    player.GetComponent<Rigidbody2D>().gravityScale = 2.0f;
                    player.GetComponent<PlayerMove>().enabled = true;
                    tips.SetActive(false);
                    timer = 0;
                    Destroy(gameObject);
                }
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // Zero gravity, disabled movement and zero velocity together hold the player still
            // until Update restores gravity 2.
            other.GetComponent<Rigidbody2D>().gravityScale = 0.0f;
            other.GetComponent<PlayerMove>().enabled = false;
            other.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            tips.SetActive(true);
        }
    }
}
