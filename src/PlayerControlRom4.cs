/*
 * Fires the player out of the cask it is parented to. While isready is set, each Playing frame
 * derives a vertical launch speed from the cask's tilt. The launch happens on a confirm key, a
 * joystick button, a mouse click, or after 3 seconds. The launch stops the cask and gives the
 * player physics. It also spawns a short-lived smoke effect.
 */
using UnityEngine;

public class PlayerControlRom4 : MonoBehaviour {
    private GameObject player;
  public bool isready = false;
  private float yspeed;
  public GameObject shoot;
  private GameObject smoke;
  private AudioSource uisound;
  private float timer = 3;
	// Use this for initialization
	void Start () {
        player = GameObject.Find("Player");
        uisound = GameObject.Find("GameControler").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {

            if (isready)
            {


                // Angles above 250 are treated as negative. One degree gives 16.667 / 50, about
                // 0.333. For example, 50 degrees gives about 16.7 upward and 310 degrees gives
                // about -16.7.
                if (player.transform.parent.transform.eulerAngles.z > 250)
                {
                    yspeed = 16.667f * (player.transform.parent.transform.eulerAngles.z - 360) / 50;
                }
                else yspeed = 16.667f * player.transform.parent.transform.eulerAngles.z / 50;
                // The timer counts down only while the player is ready in the Playing state, so
                // any launch happens no later than 3 seconds after this point.
                timer -= Time.deltaTime;
                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Joystick1Button0) || timer < 0)
                {
                    if (SaveInfo.soundopen)
                    {
                        uisound.PlayOneShot(GameInfoManager._instance.UIsounds[3]);

                    }
                    GameInfoManager._instance.isrom4 = false;
                    // Horizontal speed is always 15. Cask1 then gets gravity scale 1 and Cask2
                    // gets gravity scale 2.
                    player.GetComponent<Rigidbody2D>().velocity = new Vector2(15, yspeed);
                    if (player.transform.parent.tag == "Cask1")
                    {
                        player.GetComponent<Rigidbody2D>().gravityScale = 1;

                    }
                    if (player.transform.parent.tag == "Cask2")
                    {
                        player.GetComponent<Rigidbody2D>().gravityScale = 2;
                    }
                    player.transform.parent.gameObject.GetComponent<CaskMove>().enabled = false;
                    player.transform.parent.gameObject.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255);
                    smoke = Instantiate(shoot, new Vector3(player.transform.parent.position.x + 0.9f, player.transform.parent.position.y, -0.02f), player.transform.parent.rotation);
                    Invoke("destry", 0.2f);
                    isready = false;
                    // Resetting isready and timer lets the next cask entry start a fresh 3-second
                    // countdown.
                    timer = 3;
                }
            }
        }
	}
    void destry()
    {
        Destroy(smoke);
    }
}
