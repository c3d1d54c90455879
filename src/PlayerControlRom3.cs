/*
 * Runs the car ride. Each Playing frame it moves the car right at a tiered speed, keeps the camera
 * on the car and allows a single jump. It also saves the car's velocity and gravity when the game
 * pauses and restores them when GameInfoManager raises isp3. isjump gates both the jump and the
 * speed tiers.
 */
using UnityEngine;

public class PlayerControlRom3 : MonoBehaviour
{
    public GameObject car;
    public bool isjump = true;
    GameObject player;
    GameObject camera1;
    public float speed;
    public bool isup;
    private AudioSource uisound;
    public bool isp = true;
    Vector2 pauseve;
    float pausegravity;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.Find("Player");
        camera1 = GameObject.Find("Main Camera");
        //声音
        uisound = GameObject.Find("GameControler").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // isp limits the snapshot to the first paused frame. On later frames the car is already
        // zeroed, so saving again would lose the real values.
        if (GameInfoManager._instance.gamestate==GameState.Pause&&isp)
        {
            pauseve = car.GetComponent<Rigidbody2D>().velocity;
            isp = false;
            pausegravity = car.GetComponent<Rigidbody2D>().gravityScale;
            car.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            car.GetComponent<Rigidbody2D>().gravityScale = 0;
        }
        // isp3 is reset here, so the restore runs once per resume and isp re-arms the next
        // snapshot.
        if (GameInfoManager._instance.isp3)
        {
            isp = true;
            GameInfoManager._instance.isp3 = false;
            car.GetComponent<Rigidbody2D>().velocity = pauseve;
            car.GetComponent<Rigidbody2D>().gravityScale = pausegravity;
        }
        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {
            // With integer division, romnum 0–2 gives speed 4, 3–5 gives 4.5, and 6 or more gives
            // 5. These tiers apply only while isjump is true; after the jump, speed stays at 4.
            if (GameInfoManager._instance.romnum / 3 == 0 && isjump)
            {
                speed = 4;
            }
            if (GameInfoManager._instance.romnum / 3 == 1 && isjump)
            {
                speed = 4.5f;
            }
            if (GameInfoManager._instance.romnum / 3 > 1 && isjump)
            {
                speed = 5;
            }
            // The camera tracks the car's y only while its local y is between 0.1 and 3.45.
            // Outside that band only x is followed.
            if (car.transform.localPosition.y>0.1f&&car.transform.localPosition.y<3.45f)
            {
                camera1.transform.position = new Vector3(car.transform.position.x,
                    car.transform.position.y, camera1.transform.position.z);
            }
            else
                camera1.transform.position = new Vector3(car.transform.position.x,
                camera1.transform.position.y, camera1.transform.position.z);
            car.transform.Translate(Vector2.right * speed * Time.deltaTime);
            if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetMouseButtonDown(0)|| Input.GetKeyDown(KeyCode.Joystick1Button0)) && isjump)
            {
                //声音
                if (SaveInfo.soundopen)
                {
                    uisound.PlayOneShot(GameInfoManager._instance.UIsounds[3]);
                }
                // Nothing in this script sets isjump back to true, so here the jump can fire once.
                isjump = false;
                speed = 4;
                car.GetComponent<Rigidbody2D>().gravityScale = 2;
                car.GetComponent<Rigidbody2D>().velocity = Vector2.up * 8;
                car.transform.eulerAngles = new Vector3(0, 0, 30);

            }
            // An exact zero y velocity is taken as level driving and clears the 30-degree jump
            // tilt.
            if (car.GetComponent<Rigidbody2D>().velocity.y == 0)
            {
                car.transform.eulerAngles = new Vector3(0, 0, 0);
            }
        }
    }
}
