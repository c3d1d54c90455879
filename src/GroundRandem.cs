/*
 * Picks one of three ground variants at Start and adjusts the coin groups when the parent's tag is
 * "3". Each frame it shows bgs only while the player's tag is "play", and it passes bg between the
 * camera and this object.
 */
using UnityEngine;

public class GroundRandem : MonoBehaviour
{
    public GameObject[] s1;
    private int variant;

    private GameObject player;
    private GameObject camera1;
    public GameObject bgs;

    private bool isbg;
    public GameObject bg;
    public float bgsetnum;

    public GameObject coins1;
    public GameObject coins2;
    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Player");
        camera1 = GameObject.Find("Main Camera");
        // Random.Range with ints excludes the upper bound, so variant is 0, 1 or 2, and s1 needs
        // at least three elements.
        variant = Random.Range(0, 3);
        if(variant == 0 && transform.parent.tag == "3")
        {
            coins1.transform.position = new Vector3(transform.position.x + 6.72f,coins1.transform.position.y,coins1.transform.position.z);
        }
        if (variant == 1 && transform.parent.tag == "3")
        {
            coins2.SetActive(false);
        }
        s1[variant].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (player.tag == "play")
        {
            bgs.SetActive(true);
        }
        else
        {
            bgs.SetActive(false);
        }
        // isbg is never reset, so bg attaches to the camera only once. It comes back under this
        // object once it is more than bgsetnum ahead and below y + 2.5.
        if(bg.transform.position.x < camera1.transform.position.x && !isbg)
        {
            bg.transform.parent = camera1.transform;
            isbg = true;
        }
        if(bg.transform.position.x > transform.position.x + bgsetnum)
        {
            if(bg.transform.position.y < transform.position.y + 2.5f)
            {
                bg.transform.parent = transform;
            }
        }
    }
}
