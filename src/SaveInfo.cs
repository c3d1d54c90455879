/*
 * Holds game-wide settings and progress as static fields shared by every script. The class has no
 * code of its own to load or store them.
 */
using UnityEngine;

public class SaveInfo
{
    public static int player;
    public static int fristRom;
    public static int endcoin;
    public static int endscore;
    public static bool getedtask1;
    public static bool getedtask2;
    public static bool getedtask3;
    public static bool isgettask1;
    public static bool isgettask2;
    public static bool isgettask3;
    public static int rolenum;
    public static int usecoin;
    public static int openrom;
    public static int rolernum;
    public static bool soundopen;
    public static bool online1;
    public static bool online2;
    public static bool online3;
    public static int onlinetime;
    public static bool isvip;
    public static bool ishavegift;
    /// <summary>
    /// isfirststart and firstopen start true. Every other bool starts false and every int starts at
    /// 0.
    /// </summary>
    public static bool isfirststart = true;
    /// <summary>
    /// Achievement claim flags in three groups of 6, 4 and 8, all starting false.
    /// </summary>
    public static bool[] achrgeted = new bool[6] { false, false, false, false, false, false };
    public static bool[] achbgeted = new bool[4] { false, false, false, false };
    public static bool[] achromgeted = new bool[8] { false, false, false, false, false, false, false, false };
    public static bool firstopen = true;


}
