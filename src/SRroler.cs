/*
 * Spins its object with a random starting speed that falls by 1.6 every frame. When the speed goes
 * negative, the spin ends, SLskillrevive is set if the final z angle lies strictly between 0 and
 * 94 degrees, and the parent object is destroyed.
 */
using UnityEngine;

public class SRroler : MonoBehaviour
{
    private float speed;
    public int gorom;
    private GameObject player;
    public HitPlayer npc;
    public bool isstart = true;
    // Use this for initialization
    void Start()
    {
        GameInfoManager._instance.SLskillisstart = true;
        GameInfoManager._instance.SLskillrevive = false;
        player = GameObject.Find("Player");
        // The integer overload is used, so the start speed is a whole number from 150 to 299
        // degrees per second.
        speed = Random.Range(150, 300);
        isstart = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameInfoManager._instance.SLskillisstart)
        {
            transform.Rotate(new Vector3(0, 0, speed * Time.deltaTime));
            speed -= 1.6f;
            if (speed < 0)
            {
                if (transform.eulerAngles.z > 0)
                {
                    if (transform.eulerAngles.z < 94)
                    {
                        GameInfoManager._instance.SLskillrevive = true;
                    }
                }
                GameInfoManager._instance.SLskillisstart = false;
                Destroy(transform.parent.gameObject);
            }
        }
    }
}
