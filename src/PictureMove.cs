/*
 * Drives a picture whose child center/Rdraw first tweens to half scale and then spins while the
 * object slides right at Speed. After a countdown the whole object swings one turn backwards, and
 * then the countdown restarts. The countdown and the swing rate both come from tiers of romnum /
 * 3. TriggerEnter enables this component, TriggerLeft disables it, and a Pause state zeroes the
 * slide.
 */
using UnityEngine;

public class PictureMove : MonoBehaviour
{
    public float Speed;
    private float timer;
    private float Rspeed;
    private GameObject picture;
    // Start is called before the first frame update
    void Start()
    {
        picture = transform.Find("center/Rdraw").gameObject;
        // With integer arguments Random.Range excludes the maximum, so Random.Range(2, 3) yields 2
        // and Random.Range(1, 2) yields 1; the tier blocks below replace this value.
        timer = Random.Range(2, 3);
        
        iTween.ScaleTo(picture, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 1), "time", 0.3f));
        
        //随着游戏推进，取出画的间隔时间会减少，下落速度增加
        if (GameInfoManager._instance.romnum / 3 < 2)
        {
            timer = Random.Range(2, 3);
            // Rspeed is negative, so the swing in Update turns backwards. At -20 that is 10 * -20
            // = -200 degrees per second.
            Rspeed = -20;
        }
        if (GameInfoManager._instance.romnum / 3 == 2)
        {
            timer = Random.Range(1, 2);
            Rspeed = -35;
        }
        if (GameInfoManager._instance.romnum / 3 > 2)
        {
            timer = Random.Range(0.7f, 1.3f);
            Rspeed = -50;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (GameInfoManager._instance.gamestate != GameState.Pause)
        {
            // Nothing moves until the child's x scale equals 0.5, the end value of the tween
            // started in Start.
            if (picture.transform.localScale.x == 0.5f)
            {
                picture.transform.Rotate(new Vector3(0,0,140*  Time.deltaTime));
                timer -= Time.deltaTime;
                this.GetComponent<Rigidbody2D>().velocity = Vector2.right * Speed;
                //等待指定时间，取出画
                if (timer < 0)
                {
                    this.transform.Rotate(0, 0, 10 * Rspeed * Time.deltaTime);
                    //取出画，更新计时器
                    if (this.transform.eulerAngles.z < 5)
                    {
                        this.transform.eulerAngles = new Vector3(0, 0, 0);
                        if (GameInfoManager._instance.romnum / 3 < 2)
                        {
                            timer = Random.Range(2, 3);
                        }
                        if (GameInfoManager._instance.romnum / 3 == 2)
                        {
                            timer = Random.Range(1, 2);
                        }
                        if (GameInfoManager._instance.romnum / 3 > 2)
                        {
                            timer = Random.Range(0.7f, 1.3f);
                        }
                    }
                }
            }
        }
        //暂停
        else
        {
            this.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }
    }
}
