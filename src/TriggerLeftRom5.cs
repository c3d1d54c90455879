/*
 * Ends the double-jump room on entry. For the Player tag it freezes rotation and turns off
 * PlayerControl, and for either player tag it sets isdes on R5's DestoryItself.
 */
using UnityEngine;

public class TriggerLeftRom5 : MonoBehaviour
{
    //关卡间切换用的trigger
    public GameObject rom5;                 //实例化 获得相关组件
    public GameObject R5;                   //该盒子，在玩家碰撞后摧毁本关	
    
    //玩家碰撞后摧毁本关
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<Rigidbody2D>().freezeRotation = true;
            rom5.GetComponent<PlayerControl>().enabled = false;
            R5.GetComponent<DestoryItself>().isdes = true;
        }
        if (other.tag == "player")
        {
            R5.GetComponent<DestoryItself>().isdes = true;
        }
    }
}
