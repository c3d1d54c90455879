/*
 * Runs an achievement list of eight tabs, each paying a fixed coin reward. Start re-sorts the tabs
 * already marked as claimed in SaveInfo.achromgeted, and Update changes each tab's sprite once
 * SaveInfo.openrom passes that tab's threshold. Eight click handlers each claim one tab, and
 * OnRewardButtonClick closes the reward panel that a claim opens. A claim moves the lower rows up
 * by one 117-unit row height and puts the claimed row at the bottom. tapsrank then rebuilds
 * AchievementuiTap.tappos1 on tappoint so that its slots follow the rows' new heights. The tabs'
 * parent transforms are the only record of display order, and every method here reads or writes
 * them.
 */
using UnityEngine;

public class Getach : MonoBehaviour
{
    /// <summary>
    /// Tab objects indexed by achievement, so taps[k] belongs to Onach(k+1)BtnClick. Start indexes
    /// it from 0 to 7 without checking Length, so it needs at least eight entries. Each tab's
    /// parent transform is the row that gets moved.
    /// </summary>
    public GameObject[] taps;
    /// <summary>
    /// Tab-list object whose AchievementuiTap.tappos1 array is filled by tapsrank. Claims hide it
    /// and OnRewardButtonClick shows it again.
    /// </summary>
    public GameObject tappoint;
    /// <summary>
    /// Reward popup that a claim fills in and opens. It needs TweenScale and Rewardui components
    /// and a child at "rewardbg/reward" with a Label under it.
    /// </summary>
    public GameObject reward;
    /// <summary>
    /// Object that is only switched on when the reward popup closes.
    /// </summary>
    public GameObject romtap;
    /// <summary>
    /// Its TweenFinish.isach flag is cleared on every successful claim.
    /// </summary>
    public GameObject redpoint;
    
    /// <summary>
    /// Scratch reference to the tab being moved, shared by Start and every click handler. Each use
    /// reads it right after setting it, so its value does not carry over between calls.
    /// </summary>
    private GameObject temptaps;


    /// <summary>
    /// Restores the saved order of the rows before the first frame. tapsrank runs once up front so
    /// that tappos1 matches the layout from the scene even when nothing has been claimed.
    /// </summary>
    void Start()
    {
        tapsrank();
        // Claimed tabs are handled in index order, and each one is moved to the bottom in turn. If
        // tabs 1 and 4 are both claimed, tab 1 is parked first and then rises by 117 when tab 4 is
        // parked, so the later claimed index ends up lowest.
        for (int i = 0; i < 8; i++)
        {
            if (SaveInfo.achromgeted[i])
            {
                temptaps = taps[i];
                // Rows lower than the claimed tab's row are raised by one row height (117) to close
                // the gap, for example a row at -592 moves up to -475. Then the claimed row is
                // parked at the bottom position, y = -826.
                for (int j = 0; j < taps.Length; j++)
                {
                    if (taps[j].transform.parent.localPosition.y < temptaps.transform.parent.localPosition.y)
                    {
                        taps[j].transform.parent.transform.localPosition = new Vector3(taps[j].transform.parent.transform.localPosition.x, taps[j].transform.parent.transform.localPosition.y + 117f, 0f);
                    }
                }
                taps[i].transform.parent.transform.localPosition = new Vector3(-17f, -826f, 0f);
            }
            // This runs after every index, claimed or not, so tappos1 follows each move before the
            // next tab is checked.
            tapsrank();
        }        
    }

    /// <summary>
    /// Updates the sprites every frame from SaveInfo. Tab i only changes once SaveInfo.openrom is
    /// greater than i + 3: tab 0 needs 4 or more, and tab 7 needs 11 or more. Below that, the tab
    /// keeps whatever sprite it already has.
    /// </summary>
    private void Update()
    {
        for (int i = 0; i < taps.Length; i++)
        {
            // The first sprite name is for a tab that has unlocked but not yet been claimed.
            if (SaveInfo.openrom > i + 3 && !SaveInfo.achromgeted[i])
            {
                taps[i].GetComponent<UISprite>().spriteName = "领取";
            }
            // The second sprite name is for a tab that has unlocked and been claimed, so it
            // changes as soon as achromgeted[i] is set by a claim.
            if (SaveInfo.openrom > i + 3 && SaveInfo.achromgeted[i])
            {
                taps[i].GetComponent<UISprite>().spriteName = "已领取";
            }
        }
    }

    /// <summary>
    /// Claims tab 0, task "44", for 1000 coins. The other seven handlers repeat this method with
    /// tab k, task 44 + k, unlock count k + 3 and reward 1000 + 500·k.
    /// </summary>
    public void Onach1BtnClick()
    {
        // A claim needs getXmlopenromnum() to be more than 3 and the task not yet marked as taken
        // in LoadInfos. Otherwise the click does nothing, so repeated clicks cannot pay twice.
        if (LoadInfos._instance.getXmlopenromnum() > 3 && !LoadInfos._instance.getXmltaskgeted("44"))
        {
            redpoint.GetComponent<TweenFinish>().isach = false;
            // Moves the rows before saving the claim, using the same move as Start. Example: if
            // this row is at -234, the rows at -351 and -468 rise to -234 and -351. A row parked
            // earlier at -826 rises to -709, which is still in the bottom band of tapsrank.
            temptaps = taps[0];
            for (int i = 0; i < taps.Length; i++)
            {
                if (taps[i].transform.parent.localPosition.y < temptaps.transform.parent.localPosition.y)
                {
                    taps[i].transform.parent.transform.localPosition = new Vector3(taps[i].transform.parent.transform.localPosition.x, taps[i].transform.parent.transform.localPosition.y + 117f, 0f);
                }
            }
            taps[0].transform.parent.transform.localPosition = new Vector3(-17f, -826f, 0f);
            // Called after the claimed row has been parked at -826 so that tappos1 reflects the
            // new order.
            tapsrank();
            // Records the task as taken, then reads the flag back from LoadInfos into
            // SaveInfo.achromgeted[0]. Update and Start read that array, so the sprite change and
            // the bottom placement on the next load both depend on this copy.
            FixRoleInfo._instance.updatetaskgeted("44");
            SaveInfo.achromgeted[0] = LoadInfos._instance.getXmltaskgeted("44");
            // Removes the tab's click handlers so it cannot start another claim.
            taps[0].GetComponent<UIButton>().onClick = null;
            // Enabling the TweenScale and playing it forward opens the popup. OnRewardButtonClick
            // plays the same tween in reverse.
            reward.SetActive(true);
            reward.GetComponent<TweenScale>().enabled = true;
            reward.GetComponent<TweenScale>().PlayForward();
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80, 72);
            reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text = "X 1000";
            // Sets endcoin to the amount shown on the label and sets endscore to 0. The two values
            // are changed together in every handler.
            SaveInfo.endcoin = 1000;
            SaveInfo.endscore = 0;
            // Every handler uses the key "41" here and in the coin reads below, whichever tab was
            // claimed.
            FixRoleInfo._instance.updateplayerexp("41");
            Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();//金币+奖励金币
            Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();//金币+奖励金币
            // Hides the tab list and the Close_btn two parents up while the popup is open.
            // OnRewardButtonClick shows both again.
            tappoint.SetActive(false);
            transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(false);
            // Sets both Rewardui flags to true when the popup opens. Nothing in this class clears
            // them.
            reward.GetComponent<Rewardui>().isop = true;
            reward.GetComponent<Rewardui>().isoped = true;
        }
    }

    /// <summary>
    /// Claims tab 1, task "45", for 1500 coins. It needs getXmlopenromnum() to be more than 4.
    /// </summary>
    public void Onach2BtnClick()
    {
        if (LoadInfos._instance.getXmlopenromnum() > 4 && !LoadInfos._instance.getXmltaskgeted("45"))
        {
            redpoint.GetComponent<TweenFinish>().isach = false;
            temptaps = taps[1];
            for (int i = 0; i < taps.Length; i++)
            {
                if (taps[i].transform.parent.localPosition.y < temptaps.transform.parent.localPosition.y)
                {
                    taps[i].transform.parent.transform.localPosition = new Vector3(taps[i].transform.parent.transform.localPosition.x, taps[i].transform.parent.transform.localPosition.y + 117f, 0f);
                }
            }
            taps[1].transform.parent.transform.localPosition = new Vector3(-17f, -826f, 0f);
            tapsrank();
            FixRoleInfo._instance.updatetaskgeted("45");
            SaveInfo.achromgeted[1] = LoadInfos._instance.getXmltaskgeted("45");
            taps[1].GetComponent<UIButton>().onClick = null;
            reward.SetActive(true);
            reward.GetComponent<TweenScale>().enabled = true;
            reward.GetComponent<TweenScale>().PlayForward();
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80, 72);
            reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text = "X 1500";
            SaveInfo.endcoin = 1500;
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
    /// Claims tab 2, task "46", for 2000 coins. It needs getXmlopenromnum() to be more than 5.
    /// </summary>
    public void Onach3BtnClick()
    {
        if (LoadInfos._instance.getXmlopenromnum() > 5 && !LoadInfos._instance.getXmltaskgeted("46"))
        {
            redpoint.GetComponent<TweenFinish>().isach = false;
            temptaps = taps[2];
            for (int i = 0; i < taps.Length; i++)
            {
                if (taps[i].transform.parent.localPosition.y < temptaps.transform.parent.localPosition.y)
                {
                    taps[i].transform.parent.transform.localPosition = new Vector3(taps[i].transform.parent.transform.localPosition.x, taps[i].transform.parent.transform.localPosition.y + 117f, 0f);
                }
            }
            taps[2].transform.parent.transform.localPosition = new Vector3(-17f, -826f, 0f);
            tapsrank();
            FixRoleInfo._instance.updatetaskgeted("46");
            SaveInfo.achromgeted[2] = LoadInfos._instance.getXmltaskgeted("46");
            taps[2].GetComponent<UIButton>().onClick = null;
            reward.SetActive(true);
            reward.GetComponent<TweenScale>().enabled = true;
            reward.GetComponent<TweenScale>().PlayForward();
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80, 72);
            reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text = "X 2000";
            SaveInfo.endcoin = 2000;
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
    /// Claims tab 3, task "47", for 2500 coins. It needs getXmlopenromnum() to be more than 6.
    /// </summary>
    public void Onach4BtnClick()
    {
        if (LoadInfos._instance.getXmlopenromnum() > 6 && !LoadInfos._instance.getXmltaskgeted("47"))
        {
            redpoint.GetComponent<TweenFinish>().isach = false;
            temptaps = taps[3];
            for (int i = 0; i < taps.Length; i++)
            {
                if (taps[i].transform.parent.localPosition.y < temptaps.transform.parent.localPosition.y)
                {
                    taps[i].transform.parent.transform.localPosition = new Vector3(taps[i].transform.parent.transform.localPosition.x, taps[i].transform.parent.transform.localPosition.y + 117f, 0f);
                }
            }
            taps[3].transform.parent.transform.localPosition = new Vector3(-17f, -826f, 0f);
            tapsrank();
            FixRoleInfo._instance.updatetaskgeted("47");
            SaveInfo.achromgeted[3] = LoadInfos._instance.getXmltaskgeted("47");
            taps[3].GetComponent<UIButton>().onClick = null;
            reward.SetActive(true);
            reward.GetComponent<TweenScale>().enabled = true;
            reward.GetComponent<TweenScale>().PlayForward();
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80, 72);
            reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text = "X 2500";
            SaveInfo.endcoin = 2500;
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
    /// Claims tab 4, task "48", for 3000 coins. It needs getXmlopenromnum() to be more than 7.
    /// </summary>
    public void Onach5BtnClick()
    {
        if (LoadInfos._instance.getXmlopenromnum() > 7 && !LoadInfos._instance.getXmltaskgeted("48"))
        {
            redpoint.GetComponent<TweenFinish>().isach = false;
            temptaps = taps[4];
            for (int i = 0; i < taps.Length; i++)
            {
                if (taps[i].transform.parent.localPosition.y < temptaps.transform.parent.localPosition.y)
                {
                    taps[i].transform.parent.transform.localPosition = new Vector3(taps[i].transform.parent.transform.localPosition.x, taps[i].transform.parent.transform.localPosition.y + 117f, 0f);
                }
            }
            taps[4].transform.parent.transform.localPosition = new Vector3(-17f, -826f, 0f);
            tapsrank();
            FixRoleInfo._instance.updatetaskgeted("48");
            SaveInfo.achromgeted[4] = LoadInfos._instance.getXmltaskgeted("48");
            taps[4].GetComponent<UIButton>().onClick = null;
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
    /// Claims tab 5, task "49", for 3500 coins. It needs getXmlopenromnum() to be more than 8.
    /// </summary>
    public void Onach6BtnClick()
    {
        if (LoadInfos._instance.getXmlopenromnum() > 8 && !LoadInfos._instance.getXmltaskgeted("49"))
        {
            redpoint.GetComponent<TweenFinish>().isach = false;
            temptaps = taps[5];
            for (int i = 0; i < taps.Length; i++)
            {
                if (taps[i].transform.parent.localPosition.y < temptaps.transform.parent.localPosition.y)
                {
                    taps[i].transform.parent.transform.localPosition = new Vector3(taps[i].transform.parent.transform.localPosition.x, taps[i].transform.parent.transform.localPosition.y + 117f, 0f);
                }
            }
            taps[5].transform.parent.transform.localPosition = new Vector3(-17f, -826f, 0f);
            tapsrank();
            FixRoleInfo._instance.updatetaskgeted("49");
            SaveInfo.achromgeted[5] = LoadInfos._instance.getXmltaskgeted("49");
            taps[5].GetComponent<UIButton>().onClick = null;
            reward.SetActive(true);
            reward.GetComponent<TweenScale>().enabled = true;
            reward.GetComponent<TweenScale>().PlayForward();
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";//金币
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80, 72);
            reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text = "X 3500";
            SaveInfo.endcoin = 3500;
            SaveInfo.endscore = 0;
            FixRoleInfo._instance.updateplayerexp("41");
            Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();//金币+奖励金币
            Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();//金币+奖励金币
            tappoint.SetActive(false);
            transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(false);
            reward.GetComponent<Rewardui>().isop = true;
            reward.GetComponent<Rewardui>().isoped = true;
        }
    }

    /// <summary>
    /// Claims tab 6, task "50", for 4000 coins. It needs getXmlopenromnum() to be more than 9.
    /// </summary>
    public void Onach7BtnClick()
    {
        if (LoadInfos._instance.getXmlopenromnum() > 9 && !LoadInfos._instance.getXmltaskgeted("50"))
        {
            redpoint.GetComponent<TweenFinish>().isach = false;
            temptaps = taps[6];
            for (int i = 0; i < taps.Length; i++)
            {
                if (taps[i].transform.parent.localPosition.y < temptaps.transform.parent.localPosition.y)
                {
                    taps[i].transform.parent.transform.localPosition = new Vector3(taps[i].transform.parent.transform.localPosition.x, taps[i].transform.parent.transform.localPosition.y + 117f, 0f);
                }
            }
            taps[6].transform.parent.transform.localPosition = new Vector3(-17f, -826f, 0f);
            tapsrank();
            FixRoleInfo._instance.updatetaskgeted("50");
            SaveInfo.achromgeted[6] = LoadInfos._instance.getXmltaskgeted("50");
            taps[6].GetComponent<UIButton>().onClick = null;
            reward.SetActive(true);
            reward.GetComponent<TweenScale>().enabled = true;
            reward.GetComponent<TweenScale>().PlayForward();
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";//金币
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80, 72);
            reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text = "X 4000";
            SaveInfo.endcoin = 4000;
            SaveInfo.endscore = 0;
            FixRoleInfo._instance.updateplayerexp("41");
            Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();//金币+奖励金币
            Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();//金币+奖励金币
            tappoint.SetActive(false);
            transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(false);
            reward.GetComponent<Rewardui>().isop = true;
            reward.GetComponent<Rewardui>().isoped = true;
        }
    }

    /// <summary>
    /// Claims tab 7, task "51", for 4500 coins. It needs getXmlopenromnum() to be more than 10, the
    /// highest threshold in this class.
    /// </summary>
    public void Onach8BtnClick()
    {
        if (LoadInfos._instance.getXmlopenromnum() > 10 && !LoadInfos._instance.getXmltaskgeted("51"))
        {
            redpoint.GetComponent<TweenFinish>().isach = false;
            temptaps = taps[7];
            for (int i = 0; i < taps.Length; i++)
            {
                if (taps[i].transform.parent.localPosition.y < temptaps.transform.parent.localPosition.y)
                {
                    taps[i].transform.parent.transform.localPosition = new Vector3(taps[i].transform.parent.transform.localPosition.x, taps[i].transform.parent.transform.localPosition.y + 117f, 0f);
                }
            }
            taps[7].transform.parent.transform.localPosition = new Vector3(-17f, -826f, 0f);
            tapsrank();
            FixRoleInfo._instance.updatetaskgeted("51");
            SaveInfo.achromgeted[7] = LoadInfos._instance.getXmltaskgeted("51");
            taps[7].GetComponent<UIButton>().onClick = null;
            reward.SetActive(true);
            reward.GetComponent<TweenScale>().enabled = true;
            reward.GetComponent<TweenScale>().PlayForward();
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().spriteName = "金币";//金币
            reward.transform.Find("rewardbg/reward").GetComponent<UISprite>().SetDimensions(80, 72);
            reward.transform.Find("rewardbg/reward/Label").GetComponent<UILabel>().text = "X 4500";
            SaveInfo.endcoin = 4500;
            SaveInfo.endscore = 0;
            FixRoleInfo._instance.updateplayerexp("41");
            Gamemanager._instance.Coinnum.text = LoadInfos._instance.getXmlcoin("41").ToString();//金币+奖励金币
            Gamemanager._instance.SelectCoin.text = LoadInfos._instance.getXmlcoin("41").ToString();//金币+奖励金币
            tappoint.SetActive(false);
            transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(false);
            reward.GetComponent<Rewardui>().isop = true;
            reward.GetComponent<Rewardui>().isoped = true;
        }
    }

    /// <summary>
    /// Undoes the screen changes of a claim: it plays the popup tween backwards and shows tappoint
    /// and Close_btn again. It does not deactivate the reward object itself, and it also turns on
    /// romtap.
    /// </summary>
    public void OnRewardButtonClick()
    {
        reward.GetComponent<TweenScale>().enabled = true;
        reward.GetComponent<TweenScale>().PlayReverse();
        tappoint.SetActive(true);
        transform.parent.parent.transform.Find("Close_btn").gameObject.SetActive(true);
        romtap.SetActive(true);
    }

    /// <summary>
    /// Maps each row's local y to a slot in tappos1 using fixed bands about one row height (117)
    /// apart. A row at -234 falls inside (-270, -220) and goes to slot 3, and a parked row at -826
    /// goes to slot 7. Rows are checked in index order, so when two rows share a band the higher
    /// index wins. A row that falls in no band is not assigned, and the slot keeps its earlier
    /// entry.
    /// </summary>
    public void tapsrank()
    {
        for (int i = 0; i < taps.Length; i++)
        {
            // The top band is open-ended: any row above 90 goes to slot 0.
            if (taps[i].transform.parent.transform.localPosition.y > 90f)
            {
                tappoint.GetComponent<AchievementuiTap>().tappos1[0] = taps[i];
            }

            // Slot 1 is the row near y = 0, from -30 to 30. Each later band sits about 117 lower
            // and is bounded strictly on both sides.
            if (taps[i].transform.parent.transform.localPosition.y > -30f)
            {
                if (taps[i].transform.parent.transform.localPosition.y < 30f)
                {
                    tappoint.GetComponent<AchievementuiTap>().tappos1[1] = taps[i];
                }
            }

            if (taps[i].transform.parent.transform.localPosition.y > -150f)
            {
                if(taps[i].transform.parent.transform.localPosition.y < -100f)
                {
                    tappoint.GetComponent<AchievementuiTap>().tappos1[2] = taps[i];
                }
            }
            
            if (taps[i].transform.parent.transform.localPosition.y > -270f)
            {
                if (taps[i].transform.parent.transform.localPosition.y < -220f)
                {
                    tappoint.GetComponent<AchievementuiTap>().tappos1[3] = taps[i];
                }
            }

            if (taps[i].transform.parent.transform.localPosition.y > -370f)
            {
                if (taps[i].transform.parent.transform.localPosition.y < -340f)
                {
                    tappoint.GetComponent<AchievementuiTap>().tappos1[4] = taps[i];
                }
            }

            if (taps[i].transform.parent.transform.localPosition.y > -490f)
            {
                if (taps[i].transform.parent.transform.localPosition.y < -460f)
                {
                    tappoint.GetComponent<AchievementuiTap>().tappos1[5] = taps[i];
                }
            }
 
            if (taps[i].transform.parent.transform.localPosition.y > -600f)
            {
                if (taps[i].transform.parent.transform.localPosition.y < -580f)
                {
                    tappoint.GetComponent<AchievementuiTap>().tappos1[6] = taps[i];
                }
            }

            // The bottom band is open-ended as well, so both the parked position at -826 and a row
            // that has risen to -709 land in slot 7.
            if (taps[i].transform.parent.transform.localPosition.y < -700f)
            {
                tappoint.GetComponent<AchievementuiTap>().tappos1[7] = taps[i];
            }
        }
    }
}
