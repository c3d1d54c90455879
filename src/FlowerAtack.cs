/*
 * Fires shells from a flower enemy at random intervals. Start shifts it vertically by up to one
 * unit, draws the first delay from [tmin, tmax] and may activate the copy objects. Update counts
 * down only while Playing. When the delay runs out it plays ATTACK, uses Invoke to call shoot at
 * 0.6 s and animation1 (back to STAND) at 0.7 s, and draws a new delay.
 */
using UnityEngine;

public class FlowerAtack : MonoBehaviour
{
    public GameObject Shell;
    float timer;
    private float timer1;
    public float tmin;
    public float tmax;
    private GameObject shell;
    public GameObject rom11;

    //album
    public GameObject copy;
    public GameObject copy1;
    // Start is called before the first frame update
    void Start()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y + Random.Range(-1f, 1f), transform.position.z);
        timer1 = Random.Range(tmin, tmax);
        // Integer division: romnum 5 gives 1, so nothing is enabled; romnum 6 gives 2, enabling
        // copy; romnum 9 gives 3, which also passes the next check and enables copy1.
        if (GameInfoManager._instance.romnum/3 > 1)
        {
            if (copy!=null)
            {
                copy.SetActive(true);
            }
        }
        if (GameInfoManager._instance.romnum / 3 > 2)
        {
            if (copy1 != null)
            {
                copy1.SetActive(true);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {
            // The timer only runs while the game is in the Playing state, so pausing holds back
            // shots.
            timer1 -= Time.deltaTime;
            if (timer1<0)
            {
                GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "ATTACK";
                Invoke("shoot",0.6f);
                Invoke("animation1", 0.7f);
                timer1 = Random.Range(tmin, tmax);
            }
        }
    }

    void animation1()
    {
        GetComponent<Spine.Unity.SkeletonAnimation>().AnimationName = "STAND";
    }
    void shoot()
    {
        // The shell spawns one unit to the side opposite the sign of this flower's local x, 0.1
        // below it, at z -0.01.
        if (transform.localPosition.x<0)
        {
            shell = Instantiate(Shell, new Vector3(transform.position.x + 1, transform.position.y-0.1f,-0.01f),
                transform.rotation);
        }
        else
        shell = Instantiate(Shell, new Vector3(transform.position.x - 1, transform.position.y-0.1f, -0.01f),
            transform.rotation);
        // Parenting to rom11 makes the shell's localPosition, which ShellMove reads, relative to
        // the room.
        shell.transform.parent = rom11.transform;
    }
}
