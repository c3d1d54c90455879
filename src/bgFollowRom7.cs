using UnityEngine;

public class bgFollowRom7 : MonoBehaviour
{
    public GameObject bg;
    private GameObject camera1;
    private bool isbg;
    public GameObject rom7;
    // Start is called before the first frame update
    void Start()
    {
        camera1 = GameObject.Find("Main Camera");
        isbg = true;
    }

    // Update is called once per frame
    void Update()
    {
        //bg背景位置在摄像机的左侧时 bg隶属于摄像机，让背景跟随摄像机
        if (bg.transform.position.x < camera1.transform.position.x && isbg)
        {
            bg.transform.parent = camera1.transform;
            bg.transform.localPosition = new Vector3(0, 0, 10.03f);
            isbg = false;
        }
        //背景越过本关指定位置后，取消背景与摄像机的父子关系
        if (bg.transform.position.x > rom7.transform.position.x + 29.2f)
        {
            bg.transform.parent = rom7.transform;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {

    }
}
