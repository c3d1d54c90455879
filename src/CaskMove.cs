/*
 * Moves a cask while the game is in the Playing state. A cask tagged Cask1 slides up and down
 * between two local heights. A cask tagged Cask2 swings its z rotation between 310 and 50 degrees.
 * Start sets both speeds once from the room count, so casks in later rooms move faster.
 */
using UnityEngine;

public class CaskMove : MonoBehaviour {

    private float Movespeed;
    private float Roatespeed;
	// Use this for initialization
	void Start () {
        // romnum / 3 is integer division, so each block of three rooms shares one tier: romnum 0
        // to 2 gives 2 and 40, romnum 4 gives 3 and 60, and romnum 12 or more gives 6 and 120.
        if (GameInfoManager._instance.romnum / 3 == 0)
        {
            Movespeed = 2;
            Roatespeed = 40;
        }
        if (GameInfoManager._instance.romnum / 3 == 1)
        {
            Movespeed = 3;
            Roatespeed =60;
        }
        if (GameInfoManager._instance.romnum / 3 == 2)
        {
            Movespeed = 4;
            Roatespeed = 80;
        }
        if (GameInfoManager._instance.romnum / 3 == 3)
        {
            Movespeed = 5;
            Roatespeed = 100;
        }
        if (GameInfoManager._instance.romnum / 3 > 3)
        {
            Movespeed = 6;
            Roatespeed = 120;
        }

	}
	
	// Update is called once per frame
	void Update () {
        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {
		if (gameObject.tag == "Cask1")
        {
            // The position is clamped back to the limit before the speed is reversed, so a
            // one-frame overshoot cannot leave the cask outside the range.
            if (transform.localPosition.y<-2)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, -2, transform.localPosition.z);
                Movespeed = -Movespeed;
            }
            if (transform.localPosition.y > 1.65f)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, 1.65f, transform.localPosition.z);
                Movespeed = -Movespeed;
            }
            transform.Translate(Vector2.up * Movespeed * Time.deltaTime);
        }
        if (gameObject.tag == "Cask2")
        {
            // eulerAngles.z is read in the range 0 to 360, so a swing from -50 to 50 degrees
            // appears as 310 up to 360, then 0 up to 50. The band from 250 to 310 catches
            // overshoot past -50, and the band from 50 to 100 catches overshoot past 50.
            if (transform.eulerAngles.z<310)
            {
                if (transform.eulerAngles.z >250)
                {
                    transform.eulerAngles = new Vector3(0, 0, 310);
                    Roatespeed = -Roatespeed;
                }
            }
            if (transform.eulerAngles.z > 50)
            {
                if (transform.eulerAngles.z < 100)
                {
                    transform.eulerAngles = new Vector3(0, 0, 50);
                    Roatespeed = -Roatespeed;
                }
            }
            transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z + Roatespeed * Time.deltaTime);
        }
        }
	}
}
