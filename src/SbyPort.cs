/*
 * Receives payment results and passes a successful purchase to the handler for the active scene:
 * Gamemanager in "Game" and GameInfoManager's revive in "Playing". Other scenes do nothing, and a
 * cancel has no effect.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SbyPort : MonoBehaviour
{
    //单例模式  
    public static SbyPort port;

    private bool debug = true;
    public static SbyPort getInstance()
    {
        if (port == null)
        {
            port = new SbyPort();
        }

        return port;
    }

    //成功购买回调
    void successPay(String a)
    {
        // The scene name is compared exactly against each case.
        if (SceneManager.GetActiveScene().name == "Game")
        {
            Gamemanager._instance.Gei();
        }

        if (SceneManager.GetActiveScene().name == "Playing")
        {
            GameInfoManager._instance.OnReviveSureButtonClick1();
        }
    }

    void cancelPay(string a)
    {
    }
}
