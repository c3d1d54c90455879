/*
 * Drives a six-row achievement list. Every frame it picks each row's sprite from SaveInfo.rolenum
 * and the SaveInfo.achrgeted flags, and records which row sits in each vertical slot into the
 * tappos1 array of the AchievementuiTap on tappoint. Start moves rows that were already claimed to
 * the bottom of the list. Each click handler checks its row's threshold and stored flag, moves
 * that row to the bottom, stores the claim and opens the reward popup with a coin amount.
 * OnRewardButtonClick plays the popup back and restores the list controls. Row order lives only in
 * the local y of each row's parent.
 */
using UnityEngine;

public class GetachR : MonoBehaviour
{
    /// <summary>
    /// Row objects in achievement order, where index i matches SaveInfo.achrgeted[i] and the i-th
    /// click handler. Each row's parent transform is what gets moved, so every element needs a
    /// parent. Start and Update read at least six elements.
    /// </summary>
    public GameObject[] taps;
    public GameObject tappoint;
    public GameObject reward;
    public GameObject roletap;
    public GameObject geted;
    public GameObject redpoint;

    /// <summary>
    /// Scratch reference to the row being moved; it is reassigned before every use and carries
    /// nothing between calls.
    /// </summary>
    private GameObject temptaps;

    void Start()
    {
        // Claimed rows are handled in index order, and each pass lifts rows already parked, so
        // claimed rows end stacked at the bottom with the highest index lowest. With rows 1 and 3
        // claimed and row 3 above -592: row 1 is parked at -592, then row 3's pass lifts row 1 to
        // -475 and parks row 3 at -592.
        for (int i = 0; i < 6; i++)
        {
            if (SaveInfo.achrgeted[i])
            {
                temptaps = taps[i];
                // Shifts the rows below the claimed row up, then parks it at the bottom slot, y = -592.
                for (int b=0;b<taps.Length;b++)
                {
                    // Only rows strictly below the claimed one move; the claimed row and rows
                    // above it stay put. A claimed row at -241 with rows at -358, -475 and -592
                    // below turns those into -241, -358 and -475.
                    if(taps[b].transform.parent.transform.localPosition.y< temptaps.transform.parent.localPosition.y)
                    {
                        taps[b].transform.parent.transform.localPosition = new Vector3(taps[b].transform.parent.transform.localPosition.x, taps[b].transform.parent.transform.localPosition.y + 117.0f, 0.0f);
                    }
                }
                // The parked row also gets x reset to 5, while shifted rows keep their own x.
                temptaps.transform.parent.transform.localPosition = new Vector3(5.0f, -592.0f, 0.0f);
            }
        }
    }

    void Update()
    {
        // The thresholds 2, 4, 9, 14, 19 and 26 match those in the click handlers, but here they
        // come from SaveInfo.rolenum, while the handlers ask LoadInfos for the open role count.
        // Below a threshold the row's sprite is left as it was.
        if (SaveInfo.rolenum > 2 && !SaveInfo.achrgeted[0])
        {
            taps[0].GetComponent<UISprite>().spriteName = "领取";
        }
        if (SaveInfo.rolenum > 4 && !SaveInfo.achrgeted[1])
        {
            taps[1].GetComponent<UISprite>().spriteName = "领取";
        }
        if (SaveInfo.rolenum > 9 && !SaveInfo.achrgeted[2])
        {
            taps[2].GetComponent<UISprite>().spriteName = "领取";
        }
        if (SaveInfo.rolenum > 14 && !SaveInfo.achrgeted[3])
        {
            taps[3].GetComponent<UISprite>().spriteName = "领取";
        }
        if (SaveInfo.rolenum > 19 && !SaveInfo.achrgeted[4])
        {
            taps[4].GetComponent<UISprite>().spriteName = "领取";
        }
        if (SaveInfo.rolenum > 26 && !SaveInfo.achrgeted[5])
        {
            taps[5].GetComponent<UISprite>().spriteName = "领取";
        }

        // This block sets the other sprite name for rows whose flag is set, and it still requires
        // the threshold, so a claimed row under its threshold keeps whatever sprite it had. The
        // flag tests are opposite, so only one of the two blocks can fire for a row in one frame.
        if (SaveInfo.rolenum > 2 && SaveInfo.achrgeted[0])
        {
            taps[0].GetComponent<UISprite>().spriteName = "已领取";
        }
        if (SaveInfo.rolenum > 4 && SaveInfo.achrgeted[1])
        {
            taps[1].GetComponent<UISprite>().spriteName = "已领取";
        }
        if (SaveInfo.rolenum > 9 && SaveInfo.achrgeted[2])
        {
            taps[2].GetComponent<UISprite>().spriteName = "已领取";
        }
        if (SaveInfo.rolenum > 14 && SaveInfo.achrgeted[3])
        {
            taps[3].GetComponent<UISprite>().spriteName = "已领取";
        }
        if (SaveInfo.rolenum > 19 && SaveInfo.achrgeted[4])
        {
            taps[4].GetComponent<UISprite>().spriteName = "已领取";
        }
        if (SaveInfo.rolenum > 26 && SaveInfo.achrgeted[5])
        {
            taps[5].GetComponent<UISprite>().spriteName = "已领取";
        }   

        // Maps rows to slots by parent y: above 90 is slot 0, then open bands centred near 0,
        // -125, -245, -365 and -495 give slots 1 to 5. When two rows share a band, the later index
        // wins. A slot whose band is empty keeps its old entry. A row parked at -592 lies outside
        // every band.
        for (int i = 0; i < taps.Length; i++)
        {
            if (taps[i].transform.parent.transform.localPosition.y > 90.0f)
            {
                tappoint.GetComponent<AchievementuiTap>().tappos1[0] = taps[i];
            }
            if (taps[i].transform.parent.transform.localPosition.y > -30.0f)
            {
                if(taps[i].transform.parent.transform.localPosition.y < 30.0f)
                {
                    tappoint.GetComponent<AchievementuiTap>().tappos1[1] = taps[i];
                }
            }
            if (taps[i].transform.parent.transform.localPosition.y > -150.0f)
            {
                if (taps[i].transform.parent.transform.localPosition.y < -100.0f)
                {
                    tappoint.GetComponent<AchievementuiTap>().tappos1[2] = taps[i];
                }
            }
            if (taps[i].transform.parent.transform.localPosition.y > -270.0f)
            {
                if (taps[i].transform.parent.transform.localPosition.y < -220.0f)
                {
                    tappoint.GetComponent<AchievementuiTap>().tappos1[3] = taps[i];
                }
            }
            if (taps[i].transform.parent.transform.localPosition.y > -390.0f)
            {
                if (taps[i].transform.parent.transform.localPosition.y < -340.0f)
                {
                    tappoint.GetComponent<AchievementuiTap>().tappos1[4] = taps[i];
                }
            }
            if (taps[i].transform.parent.transform.localPosition.y > -520.0f)
            {
                if (taps[i].transform.parent.transform.localPosition.y < -470.0f)
                {
                    tappoint.GetComponent<AchievementuiTap>().tappos1[5] = taps[i];
                }
            }
        }
    }
    /// <summary>
    /// Claims the first row. The five handlers after it repeat these steps with their own row
    /// index, threshold, task key and coin amount.
    /// </summary>
    public void Onach1BtnClick()
    {
        // Both checks read stored data through LoadInfos: the open role count must exceed 2 and
        // task key 56 must not be marked taken, so a repeat click after a successful claim does
        // nothing.
        if (LoadInfos._instance.getXmlopenrolesnum() > 2 && !LoadInfos._instance.getXmltaskgeted("56"))
        {
            redpoint.GetComponent<TweenFinish>().isach = false;

            // The reordering is the same as in Start, so the list looks the same after a reload as
            // it does right after the claim.
            temptaps = taps[0];
            for (int b = 0; b < taps.Length; b++)
            {
                if (taps[b].transform.parent.transform.localPosition.y < temptaps.transform.parent.localPosition.y)
                {
                    taps[b].transform.parent.transform.localPosition = new Vector3(taps[b].transform.parent.transform.localPosition.x, taps[b].transform.parent.transform.localPosition.y + 117.0f, 0.0f);
                }
            }
            temptaps.transform.parent.transform.localPosition = new Vector3(5.0f, -592.0f, 0.0f);

            // The claim is stored first and the flag is then read back into SaveInfo.achrgeted[0].
            // Update and Start therefore follow whatever the store now holds instead of a flag set
            // directly.
            FixRoleInfo._instance.updatetaskgeted("56");
            SaveInfo.achrgeted[0] = LoadInfos._instance.getXmltaskgeted("56");
            // Setting onClick to null drops every delegate on this row's UIButton, so this handler
            // no longer fires from that button.
            taps[0].GetComponent<UIButton>().onClick = null;

            // Activates the popup and plays its TweenScale forward; OnRewardButtonClick plays the
            // same tween in reverse.
            reward.SetActive(true);
            reward.GetComponent<TweenScale>().enabled = true;
            reward.GetComponent<TweenScale>().PlayForward();
            // The child paths rewardbg/reward and rewardbg/reward/Label must exist under reward,
            // or Find returns null and these lines throw.
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80, 72);
            // The label text and SaveInfo.endcoin are kept in step by hand: 1000 here, then 3000,
            // 10000, 15000, 20000 and 25000 in the later handlers.
            reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text = "X 1000";
            SaveInfo.endcoin = 1000;
            SaveInfo.endscore = 0;

            // endcoin and endscore are assigned before this call with key 41. The coin labels are
            // read back with the same key only after it returns, so both show the stored value at
            // that point.
            FixRoleInfo._instance.updateplayerexp("41");
            Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
            Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();

            // Hides the list controls and the Close_btn found two levels up while the popup is
            // open; OnRewardButtonClick turns both back on.
            tappoint.SetActive(false);
            transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(false);
            reward.GetComponent<Rewardui>().isop = true;
            reward.GetComponent<Rewardui>().isoped = true;
        }
    }
    /// <summary>
    /// Second row: threshold 4, task key 57, 3000 coins.
    /// </summary>
    public void Onach2BtnClick()
    {
        if (LoadInfos._instance.getXmlopenrolesnum() > 4 && !LoadInfos._instance.getXmltaskgeted("57"))
        {
            redpoint.GetComponent<TweenFinish>().isach = false;

            temptaps = taps[1];
            for (int b = 0; b < taps.Length; b++)
            {
                if (taps[b].transform.parent.transform.localPosition.y < temptaps.transform.parent.localPosition.y)
                {
                    taps[b].transform.parent.transform.localPosition = new Vector3(taps[b].transform.parent.transform.localPosition.x, taps[b].transform.parent.transform.localPosition.y + 117.0f, 0.0f);
                }
            }
            temptaps.transform.parent.transform.localPosition = new Vector3(5.0f, -592.0f, 0.0f);

            FixRoleInfo._instance.updatetaskgeted("57");
            SaveInfo.achrgeted[1] = LoadInfos._instance.getXmltaskgeted("57");
            taps[1].GetComponent<UIButton>().onClick = null;

            reward.SetActive(true);
            reward.GetComponent<TweenScale>().enabled = true;
            reward.GetComponent<TweenScale>().PlayForward();
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80, 72);
            reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text = "X 3000";
            SaveInfo.endcoin = 3000;
            SaveInfo.endscore = 0;

            FixRoleInfo._instance.updateplayerexp("41");
            Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
            Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();

            tappoint.SetActive(false);
            transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(false);
            reward.GetComponent<Rewardui>().isop = true;
            reward.GetComponent<Rewardui>().isoped = true;
        }
    }
    /// <summary>
    /// Third row: threshold 9, task key 58, 10000 coins.
    /// </summary>
    public void Onach3BtnClick()
    {
        if (LoadInfos._instance.getXmlopenrolesnum() > 9 && !LoadInfos._instance.getXmltaskgeted("58"))
        {
            redpoint.GetComponent<TweenFinish>().isach = false;

            temptaps = taps[2];
            for (int b = 0; b < taps.Length; b++)
            {
                if (taps[b].transform.parent.transform.localPosition.y < temptaps.transform.parent.localPosition.y)
                {
                    taps[b].transform.parent.transform.localPosition = new Vector3(taps[b].transform.parent.transform.localPosition.x, taps[b].transform.parent.transform.localPosition.y + 117.0f, 0.0f);
                }
            }
            temptaps.transform.parent.transform.localPosition = new Vector3(5.0f, -592.0f, 0.0f);

            FixRoleInfo._instance.updatetaskgeted("58");
            SaveInfo.achrgeted[2] = LoadInfos._instance.getXmltaskgeted("58");
            taps[2].GetComponent<UIButton>().onClick = null;

            reward.SetActive(true);
            reward.GetComponent<TweenScale>().enabled = true;
            reward.GetComponent<TweenScale>().PlayForward();
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80, 72);
            reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text = "X 10000";
            SaveInfo.endcoin = 10000;
            SaveInfo.endscore = 0;

            FixRoleInfo._instance.updateplayerexp("41");
            Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
            Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();

            tappoint.SetActive(false);
            transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(false);
            reward.GetComponent<Rewardui>().isop = true;
            reward.GetComponent<Rewardui>().isoped = true;
        }
    }
    /// <summary>
    /// Fourth row: threshold 14, task key 59, 15000 coins.
    /// </summary>
    public void Onach4BtnClick()
    {
        if (LoadInfos._instance.getXmlopenrolesnum() > 14 && !LoadInfos._instance.getXmltaskgeted("59"))
        {
            redpoint.GetComponent<TweenFinish>().isach = false;

            temptaps = taps[3];
            for (int b = 0; b < taps.Length; b++)
            {
                if (taps[b].transform.parent.transform.localPosition.y < temptaps.transform.parent.localPosition.y)
                {
                    taps[b].transform.parent.transform.localPosition = new Vector3(taps[b].transform.parent.transform.localPosition.x, taps[b].transform.parent.transform.localPosition.y + 117.0f, 0.0f);
                }
            }
            temptaps.transform.parent.transform.localPosition = new Vector3(5.0f, -592.0f, 0.0f);

            FixRoleInfo._instance.updatetaskgeted("59");
            SaveInfo.achrgeted[3] = LoadInfos._instance.getXmltaskgeted("59");
            taps[3].GetComponent<UIButton>().onClick = null;

            reward.SetActive(true);
            reward.GetComponent<TweenScale>().enabled = true;
            reward.GetComponent<TweenScale>().PlayForward();
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80, 72);
            reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text = "X 15000";
            SaveInfo.endcoin = 15000;
            SaveInfo.endscore = 0;

            FixRoleInfo._instance.updateplayerexp("41");
            Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
            Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();

            tappoint.SetActive(false);
            transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(false);
            reward.GetComponent<Rewardui>().isop = true;
            reward.GetComponent<Rewardui>().isoped = true;
        }
    }    
    /// <summary>
    /// Fifth row: threshold 19, task key 60, 20000 coins.
    /// </summary>
    public void Onach5BtnClick()
    {
        if (LoadInfos._instance.getXmlopenrolesnum() > 19 && !LoadInfos._instance.getXmltaskgeted("60"))
        {
            redpoint.GetComponent<TweenFinish>().isach = false;

            temptaps = taps[4];
            for (int b = 0; b < taps.Length; b++)
            {
                if (taps[b].transform.parent.transform.localPosition.y < temptaps.transform.parent.localPosition.y)
                {
                    taps[b].transform.parent.transform.localPosition = new Vector3(taps[b].transform.parent.transform.localPosition.x, taps[b].transform.parent.transform.localPosition.y + 117.0f, 0.0f);
                }
            }
            temptaps.transform.parent.transform.localPosition = new Vector3(5.0f, -592.0f, 0.0f);

            FixRoleInfo._instance.updatetaskgeted("60");
            SaveInfo.achrgeted[4] = LoadInfos._instance.getXmltaskgeted("60");
            taps[4].GetComponent<UIButton>().onClick = null;

            reward.SetActive(true);
            reward.GetComponent<TweenScale>().enabled = true;
            reward.GetComponent<TweenScale>().PlayForward();
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80, 72);
            reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text = "X 20000";
            SaveInfo.endcoin = 20000;
            SaveInfo.endscore = 0;

            FixRoleInfo._instance.updateplayerexp("41");
            Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
            Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();

            tappoint.SetActive(false);
            transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(false);
            reward.GetComponent<Rewardui>().isop = true;
            reward.GetComponent<Rewardui>().isoped = true;
        }
    }
    /// <summary>
    /// Sixth row: threshold 26, task key 61, 25000 coins.
    /// </summary>
    public void Onach6BtnClick()
    {
        if (LoadInfos._instance.getXmlopenrolesnum() > 26 && !LoadInfos._instance.getXmltaskgeted("61"))
        {
            redpoint.GetComponent<TweenFinish>().isach = false;
            temptaps = taps[5];
            for (int b = 0; b < taps.Length; b++)
            {
                if (taps[b].transform.parent.transform.localPosition.y < temptaps.transform.parent.localPosition.y)
                {
                    taps[b].transform.parent.transform.localPosition = new Vector3(taps[b].transform.parent.transform.localPosition.x, taps[b].transform.parent.transform.localPosition.y + 117.0f, 0.0f);
                }
            }
            temptaps.transform.parent.transform.localPosition = new Vector3(5.0f, -592.0f, 0.0f);

            FixRoleInfo._instance.updatetaskgeted("61");
            SaveInfo.achrgeted[5] = LoadInfos._instance.getXmltaskgeted("61");

            taps[5].GetComponent<UIButton>().onClick = null;

            reward.SetActive(true);
            reward.GetComponent<TweenScale>().enabled = true;
            reward.GetComponent<TweenScale>().PlayForward();
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80, 72);
            reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text = "X 25000";
            SaveInfo.endcoin = 25000;
            SaveInfo.endscore = 0;

            FixRoleInfo._instance.updateplayerexp("41");
            Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();
            Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();

            tappoint.SetActive(false);
            transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(false);
            reward.GetComponent<Rewardui>().isop = true;
            reward.GetComponent<Rewardui>().isoped = true;
        }
    }

    /// <summary>
    /// Closes the popup by reversing its scale tween, then restores tappoint, Close_btn and
    /// roletap. The reward object itself is not deactivated here.
    /// </summary>
    public void OnRewardButtonClick()
    {
        reward.GetComponent<TweenScale>().enabled = true;
        reward.GetComponent<TweenScale>().PlayReverse();
        tappoint.SetActive(true);
        transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(true);
        roletap.SetActive(true);
    }
}
