/*
 * Drives a three-tab panel with the arrow keys. list_num picks tab 0, 1 or 2 and wraps at both
 * ends. The chosen entry in list takes the ontap sprite and size, while the other entries take
 * untap's. Each frame, the matching panel among Romli, Buyli and Roleli is shown and the other two
 * are hidden. Init resets the first tap item and the scroll position in each of the three panels.
 */
using UnityEngine;

public class Achievementui : MonoBehaviour
{
    public GameObject[] roms;
    public GameObject[] buys;
    public GameObject[] roles;
    public GameObject[] list;
    public GameObject Romli;
    public GameObject Buyli;
    public GameObject Roleli;
    public GameObject tappoint;
    public GameObject ontap;
    public GameObject untap;
    /// <summary>
    /// This is the selected tab index, kept within 0..2 by the wrap checks. It starts at 0, so
    /// Romli is shown first.
    /// </summary>
    private int list_num;
    public AudioSource uisound;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (SaveInfo.soundopen)//声音当前状态是否打开
                uisound.PlayOneShot(Gamemanager._instance.UIsounds[4]);
            list_num++;
            // Every entry is reset to the untap look before one is highlighted, so only the chosen
            // entry appears selected.
            for (int i = 0; i < list.Length; i++)
            {
                list[i].GetComponent<UISprite>().spriteName = untap.GetComponent<UISprite>().spriteName;
                list[i].GetComponent<UIWidget>().width = untap.GetComponent<UIWidget>().width;
                list[i].GetComponent<UIWidget>().height = untap.GetComponent<UIWidget>().height;
            }
            // This wraps forward: at 2, the next press makes 3, which becomes 0.
            if (list_num > 2)
            {
                list_num = 0;
            }
            list[list_num].GetComponent<UISprite>().spriteName = ontap.GetComponent<UISprite>().spriteName;
            list[list_num].GetComponent<UIWidget>().width = ontap.GetComponent<UIWidget>().width;
            list[list_num].GetComponent<UIWidget>().height = ontap.GetComponent<UIWidget>().height;
             // The right-arrow path also resets the tap items and scroll positions of all three
             // panels.
             Init();
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (SaveInfo.soundopen)//声音当前状态是否打开
                uisound.PlayOneShot(Gamemanager._instance.UIsounds[4]);
            list_num--;
            for (int i = 0; i < list.Length; i++)
            {
                list[i].GetComponent<UISprite>().spriteName = untap.GetComponent<UISprite>().spriteName;
                list[i].GetComponent<UIWidget>().width = untap.GetComponent<UIWidget>().width;
                list[i].GetComponent<UIWidget>().height = untap.GetComponent<UIWidget>().height;
            }
            // This wraps backward: at 0, the next press makes -1, which becomes 2.
            if (list_num < 0)
            {
                list_num = 2;
            }
            list[list_num].GetComponent<UISprite>().spriteName = ontap.GetComponent<UISprite>().spriteName;
            list[list_num].GetComponent<UIWidget>().width = ontap.GetComponent<UIWidget>().width;
            list[list_num].GetComponent<UIWidget>().height = ontap.GetComponent<UIWidget>().height;
        }
        // Panel visibility is reapplied from list_num on every frame, not only when a key is
        // pressed.
        if (list_num == 0)
        {
            Romli.SetActive(true);
            Buyli.SetActive(false);
            Roleli.SetActive(false);
        }
        if (list_num == 1)
        {
            Romli.SetActive(false);
            Buyli.SetActive(true);
            Roleli.SetActive(false);
        }
        if (list_num == 2)
        {
            Romli.SetActive(false);
            Buyli.SetActive(false);
            Roleli.SetActive(true);
        }
    }
    public  void Init()
    {
        // The paths are looked up under this object, so each named child must exist there. Each
        // panel's Sprite1 tap is re-initialised, and its "taps" content is moved back to the local
        // origin.
        transform.Find("Rom1/Panel/Sprite1").GetComponent<AchievementuiTap>().Init();
        transform.Find("Buy1/Panel/Sprite1").GetComponent<AchievementuiTap>().Init();
        transform.Find("Role1/Panel/Sprite1").GetComponent<AchievementuiTap>().Init();
        transform.Find("Rom1/Scroll View/taps").transform.localPosition = new Vector3(0, 0, 0);
        transform.Find("Buy1/Scroll View/taps").transform.localPosition = new Vector3(0, 0, 0);
        transform.Find("Role1/Scroll View/taps").transform.localPosition = new Vector3(0, 0, 0);
    }
}
