/*
 * Starts the next room when something enters this trigger. A prefab from GameInfoManager.NextRom
 * is spawned at endp and handed to door.enter, and romnum is raised. Start also gives the picture
 * a random sprite from the first four hks entries. Update keeps redrawing the prefab while its tag
 * equals this object's grandparent's tag, until the two tags differ.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class TriggerEnter : MonoBehaviour
{
    public GameObject picture;
    public GameObject endp;
    private GameObject nextrom;
    private GameObject camera1;                 //摄像机
    public DoorTrigger door;
    private GameObject player;
    public GameObject rom5;
    public GameObject[] hks;
    // Start is called before the first frame update
    void Start()
    {
        camera1 = GameObject.Find("Main Camera");
        player = GameObject.Find("Player");
        nextrom = GameInfoManager._instance.NextRom();
        //根据随机数改变hks组件上面数字SR精灵组件里的图片
        picture.transform.Find("center/Rdraw").GetComponent<SpriteRenderer>().sprite = hks[Random.Range(0,4)].GetComponent<SpriteRenderer>().sprite;
    }

    // Update is called once per frame
    void Update()
    {
        //换下一关
        if (nextrom.tag == transform.parent.parent.tag)
        {
            nextrom = GameInfoManager._instance.NextRom();
        }
    }
    //玩家碰撞
    private void OnTriggerEnter2D(Collider2D other)
    {
        
        //生成下一关，激活摄像机跟随
        if (other.tag == "Player")
        {
            // For the Player tag, this also turns on the double jump and the picture's movement
            // for this room.
            rom5.GetComponent<PlayerControl>().enabled = true;
            picture.GetComponent<PictureMove>().enabled = true;
            other.GetComponent<Rigidbody2D>().gravityScale = 2.0f;
            door.enter= Instantiate(nextrom, endp.transform.position, endp.transform.rotation);

            GameInfoManager._instance.romnum++;
            //进入新一关时激活相机跟随
            camera1.GetComponent<FollowTarage>().enabled = true;
            camera1.GetComponent<FollowTarage>().CameraSet("x",0);
        }
        //机器人碰撞
        if (other.tag == "player")
        {
            other.GetComponent<Rigidbody2D>().gravityScale = 2.0f;
            door.enter = Instantiate(nextrom, endp.transform.position, endp.transform.rotation);

            GameInfoManager._instance.romnum++;
        }
    }
}
