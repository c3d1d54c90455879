/*
 * Moves this object back and forth between local x 5.4 and 11.6. On a random timer it pauses and
 * slams the Sledge object down and back up with iTween. Its speed, pause length and timer range
 * all scale with GameInfoManager romnum in groups of three rooms.
 */
using UnityEngine;

public class SledgeMove : MonoBehaviour
{
    private float timer;
    private float upt;
    private GameObject player;
    public GameObject level1;
    private float MoveSpeed;
    private float speednum;
    private int wave;
    public GameObject Sledge;
    // Use this for initialization
    void Start()
    {
        timer = Random.Range(1f, 2f);
        player = GameObject.Find("Player");
		// Integer division groups rooms in threes. romnum 0 to 2 gives upt -0.3 and speed 2, 3 to
		// 5 gives -0.2 and 3, 6 to 8 gives -0.1 and 4, 9 to 11 gives speed 5, and 12 and above
		// gives speed 6.
		if (GameInfoManager._instance.romnum /3==0)
		{upt =-0.3f;}
		if (GameInfoManager._instance.romnum/3==1)
		{upt =-0.2f;}
		if (GameInfoManager._instance.romnum/3>1)
		{upt =-0.1f;}
		
		if (GameInfoManager._instance.romnum/3==0)
		{speednum =2;}
		if (GameInfoManager._instance.romnum/3==1)
		{speednum =3;}
		if (GameInfoManager._instance.romnum/3==2)
		{speednum =4;}
		if (GameInfoManager._instance.romnum/3==3)
		{speednum =5;}
		if (GameInfoManager._instance.romnum/3>3)
		{speednum =6;}
        MoveSpeed = speednum;
    }

    // Update is called once per frame
    void Update()
    {

        if (GameInfoManager._instance.gamestate == GameState.Playing)
        {

            if (transform.localPosition.x > 11.6f)
            { MoveSpeed = -speednum; }
            if (transform.localPosition.x < 5.4f)
            { MoveSpeed = speednum; }
            timer -= Time.deltaTime;
            // Once timer drops below zero, movement stops. The slam fires only after the timer
            // passes upt, for example 0.3 s later at romnum 0.
            if (timer < 0)
            {

                if (timer < upt)
                {
                    // Sledge is at 1.15 only while it rests raised, since the tween moves it away,
                    // so a slam in progress is not restarted.
                    if (Sledge.transform.localPosition.y ==1.15f)
                    {
                        iTween.MoveTo(Sledge, iTween.Hash("y",-1.5f, "time", 0.2f,  "EaseType", "linear", "islocal", true));
                        Invoke("SledgeBack", 0.2f);
                        wave++;
                        // The timer is reset 0.4 s after the slam starts, after the 0.2 s drop and
                        // during the 0.3 s rise.
                        Invoke("Inttimer", 0.4f);
                    }
                }
            }
            else
            {
                transform.Translate(Vector2.right * MoveSpeed * Time.deltaTime);

            }
        }
    }
    void SledgeBack()
    {
       iTween.MoveTo(Sledge, iTween.Hash("y",1.15f, "time", 0.3f, "EaseType", "linear", "islocal", true));
    }
    /// <summary>
    /// The next wait shortens with progress: 3 to 5 s for romnum 0 to 2, 2 to 4 s for 3 to 5, and 1
    /// to 3 s beyond that.
    /// </summary>
    void Inttimer()
    {
		if (GameInfoManager._instance.romnum/3==0)
		{timer = Random.Range(3f,5f);
		}
		if (GameInfoManager._instance.romnum/3==1)
		{timer = Random.Range(2f,4f);
		}
		if (GameInfoManager._instance.romnum/3>1)
		{timer = Random.Range(1f, 3f);
		}
    }
}
