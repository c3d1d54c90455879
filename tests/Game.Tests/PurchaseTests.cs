/*
 * Checks that every money purchase only asks the store for a product id, and that grants happen
 * only once Paid delivers successPay. One test clicks every buy flow through confirm and cancel,
 * then compares the recorded product ids and the save file text with their earlier values. Another
 * test types each grant handler directly and expects all of them to be refused. The grant tests
 * click a confirm, call Paid, and check the counters, flags and labels that the payment must
 * change.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Money purchases: the store stand-in is asked to charge and answers unpaid; only a
/// test's own successPay, sent to SbyPort as the store would, grants them.</summary>
public class PurchaseTests : GameTest
{
    /// <summary>
    /// Sends successPay to the SbyPort object, as a completed payment would arrive; each grant test
    /// calls this right after a confirm click.
    /// </summary>
    private static void Paid() => Object("SbyPort").SendMessage("successPay", "");

    [Fact]
    public void EveryBuyButtonAsksForItsProductAndGrantsNothing()
    {
        Started();
        // The save file text is kept so that it can be compared byte for byte once every flow has
        // run.
        string before = File.ReadAllText(SavePath);
        const string role = "click Gamemanager.OnCreatenewroleButtonClick", byMoney = "click Gamemanager.OnBuyWayyunbiButtonClick",
            sure = "click Gamemanager.OnBuyroleSureButtonClick", cancel = "click Gamemanager.OnBuyroleCancelButtonClick";
        Run("click Gamemanager.OnSelectromButtonClick", "click Gamemanager.OnForwardButtonClick", role, byMoney, sure, cancel, "wait 0.3");
        // Thirteen more forwards move the chooser on, so the second role purchase asks for a
        // different product.
        for (int i = 0; i < 13; i++) Run("click Gamemanager.OnForwardButtonClick");
        Run(role, byMoney, sure, cancel, "wait 0.3", "click Gamemanager.OnBackwardButtonClick", role, byMoney, sure, cancel, "wait 0.3");
        Run("click Gamemanager.OnRomForwardButtonClick", "click Gamemanager.OnRomButtonClick", "click Gamemanager.OnBuyRomSureButtonClick",
            "click Gamemanager.OnBuyeggCancelButtonClick", "wait 0.3", "click Gamemanager.OnRomBackButtonClick", "wait 1.1", "click Gamemanager.OnStoreButtonClick");
        // Each of the four coin packs is confirmed and then cancelled.
        for (int pack = 1; pack <= 4; pack++)
            Run("click Gamemanager.OnBuyCoinButtonClick" + pack, "click Gamemanager.OnSureBuyButtonClick", "click Gamemanager.OnCancelBuyButtonClick", "wait 0.3");
        Run("click Gamemanager.OnStoreCloseButtonClick", "wait 0.3", "click Gamemanager.OnVIPButtonClick", "click Gamemanager.OnVIPBuyButtonClick",
            "click Gamemanager.OnVIPBuySureButtonClick", "click Gamemanager.OnVIPBuyCancelButtonClick", "click Gamemanager.OnVIPCloseButtonClick", "wait 0.3");
        Run("click Gamemanager.OnGiftButtonClick", "click Gamemanager.OnGiftGetgiftButtonClick", "click Gamemanager.OnSurebuyGiftButtonClick",
            "click Gamemanager.OnCancelbuyGiftButtonClick", "click Gamemanager.OnGiftCloseButtonClick", "wait 0.3");
        Run("click Gamemanager.OnLuckyRolerButtonClick", "click Gamemanager.OnLucklyRoler5ButtonClick", "click Gamemanager.OnLucklyRoler5SureButtonClick", "wait 3");
        // Product ids in request order: roles 11, 12 and 11, room 13, coin packs 0 to 3, VIP 4,
        // gift 5, five spins 6.
        Assert.Equal(new[] { "11", "12", "11", "13", "0", "1", "2", "3", "4", "5", "6" }, Engine.Payments);
        // Eleven charges were requested and the save did not change at all.
        Assert.Equal(before, File.ReadAllText(SavePath));
        Assert.Contains("store asked to charge: 11, 12", Run("show"));
    }

    [Fact]
    public void NoCommandReachesAGrantWithoutPayment()
    {
        Started(("41", "coin", "100"));
        string before = File.ReadAllText(SavePath);
        Run("click Gamemanager.OnVIPButtonClick", "wait 0.3");
        // Each name here is a grant handler; Typed must refuse every one with "no button for", so
        // no command can grant anything by itself.
        foreach (var grant in new[] { "Gamemanager.Gei", "Gamemanager.OnSureBuyButtonClick1", "Gamemanager.OnSurebuyGiftButtonClick1",
                     "Gamemanager.OnBuyroleSureButtonClick1", "RolerStart.OnRloer5SureButtonClick", "Gamemanager.OnVIPgiftButtonClick" })
            Assert.Contains("no button for " + grant, Typed("click " + grant));
        Run("click Gamemanager.OnVIPCloseButtonClick", "wait 0.3", "click Gamemanager.OnOnlineButtonClick", "wait 0.1");
        // Reward 3 is refused too, because the seeded save has no online time.
        Assert.Contains("no button for Online.OnReward3ButtonClick", Typed("click Online.OnReward3ButtonClick"));
        Assert.Equal(before, File.ReadAllText(SavePath));
    }

    [Fact]
    public void PaymentGrantsTheRoleTheCoinPackTheVipAndTheGiftPack()
    {
        var gm = Started();
        Run("click Gamemanager.OnSelectromButtonClick", "click Gamemanager.OnForwardButtonClick", "click Gamemanager.OnCreatenewroleButtonClick",
            "click Gamemanager.OnBuyWayyunbiButtonClick", "click Gamemanager.OnBuyroleSureButtonClick");
        // Only after Paid does role 2 unlock and become the selected player 1.
        Paid();
        Assert.Equal("True", Read("2", "isclock"));
        Assert.Equal(1, SaveInfo.player);

        Run("wait 3", "click Gamemanager.OnRomBackButtonClick", "wait 1.1", "click Gamemanager.OnStoreButtonClick",
            "click Gamemanager.OnBuyCoinButtonClick3", "click Gamemanager.OnSureBuyButtonClick");
        Paid();
        // Coin pack 3 pays 15000 coins and one egg.
        Assert.Equal((15000, 1), (ReadInt("41", "coin"), ReadInt("28", "level")));
        Assert.Equal("15000", gm.Coinnum.text);

        Run("wait 3", "click Gamemanager.OnStoreCloseButtonClick", "wait 0.3", "click Gamemanager.OnVIPButtonClick",
            "click Gamemanager.OnVIPBuyButtonClick", "click Gamemanager.OnVIPBuySureButtonClick");
        Paid();
        // VIP sets vip and vipgift and adds one spin.
        Assert.Equal(("True", "True", 1), (Read("41", "vip"), Read("41", "vipgift"), ReadInt("41", "rolers")));
        Assert.Equal("当前状态:已激活", gm.VIPui.transform.Find("Sprite/Labelvip").GetComponent<UILabel>().text);

        Run("wait 1.5", "click Gamemanager.OnVIPCloseButtonClick", "wait 0.3", "click Gamemanager.OnGiftButtonClick",
            "click Gamemanager.OnGiftGetgiftButtonClick", "click Gamemanager.OnSurebuyGiftButtonClick");
        Paid();
        // The gift pack adds 30000 coins (15000 to 45000), 5 eggs (1 to 6) and 3 spins (1 to 4).
        Assert.Equal((45000, 6, 4), (ReadInt("41", "coin"), ReadInt("28", "level"), ReadInt("41", "rolers")));
        Assert.True(gm.ishaveGift);
    }

    [Fact]
    public void PaymentGrantsFiveWheelResultsAndTheChosenRoom()
    {
        var gm = Started();
        Run("click Gamemanager.OnLuckyRolerButtonClick", "click Gamemanager.OnLucklyRoler5ButtonClick", "click Gamemanager.OnLucklyRoler5SureButtonClick");
        Paid();
        var five = gm.LuckyRolerui.transform.Find("GetReward5");
        Assert.True(five.gameObject.activeInHierarchy);
        // Each of the five result icons shows an "X n" prize label.
        Assert.All(Enumerable.Range(0, 5), i => Assert.StartsWith("X ", five.Find("icon" + i + "/Label").GetComponent<UILabel>().text));
        Assert.True(ReadInt("41", "coin") > 0 || ReadInt("28", "level") > 0 || ReadInt("41", "rolers") > 0);

        Run("wait 3", "click Gamemanager.OnLuckyRolerCloseButtonClick", "wait 0.3", "click Gamemanager.OnSelectromButtonClick",
            "click Gamemanager.OnRomForwardButtonClick", "click Gamemanager.OnRomButtonClick");
        // One room forward makes the confirm name the second room.
        Assert.Equal("房间2", gm.Selectromui.transform.Find("Buyegg/Label2").GetComponent<UILabel>().text);
        Run("click Gamemanager.OnBuyRomSureButtonClick");
        // The confirm alone leaves room 30 locked until payment arrives.
        Assert.Equal("False", Read("30", "romisclock"));
        Paid();
        // Paid unlocks room 30 and selects room index 1.
        Assert.Equal(("True", 1), (Read("30", "romisclock"), SaveInfo.fristRom));
    }

    [Fact]
    public void VipGiftIsTakenOnceThroughItsButtonAndNeverWithoutVip()
    {
        Started(("41", "vip", "True"), ("41", "vipgift", "True"));
        Run("click Gamemanager.OnVIPButtonClick", "wait 0.3", "key DownArrow", "key Return");
        // With vip and an unclaimed gift, DownArrow and Return take 3000 coins and clear vipgift;
        // the same keys afterwards pay nothing.
        Assert.Equal((3000, "False"), (ReadInt("41", "coin"), Read("41", "vipgift")));
        Run("click Gamemanager.OnVIPgiftSureButtonClick", "wait 0.3", "key DownArrow", "key Return");
        Assert.Equal(3000, ReadInt("41", "coin"));

        NewProcess();
        var gm = Started();
        Run("click Gamemanager.OnVIPButtonClick", "wait 0.3", "key DownArrow", "key Return");
        // In a fresh process with no vip, the same keys pay nothing and the status reads as not
        // active.
        Assert.Equal(0, ReadInt("41", "coin"));
        Assert.Equal("当前状态:未激活", gm.VIPui.transform.Find("Sprite/Labelvip").GetComponent<UILabel>().text);
    }

    [Fact]
    public void StoreShowsEachPackAndTheOwnedGiftPackClosesItself()
    {
        var gm = Started();
        Run("click Gamemanager.OnStoreButtonClick", "click Gamemanager.OnBuyCoinButtonClick2");
        Assert.True(gm.Surepanel.activeInHierarchy);
        // The confirm for pack 2 shows that pack's price and coin text.
        Assert.Equal("确定要花费5元购买8000金币吗？", gm.Suretips.text);
        Run("click Gamemanager.OnCancelBuyButtonClick", "wait 0.5");
        Assert.False(gm.Surepanel.activeInHierarchy);

        Run("click Gamemanager.OnStoreCloseButtonClick", "wait 0.5", "click Gamemanager.OnGiftButtonClick", "wait 3");
        Assert.True(gm.Giftui.activeInHierarchy);
        Run("click Gamemanager.OnGiftGetgiftButtonClick", "click Gamemanager.OnSurebuyGiftButtonClick");
        Paid();
        // Once the gift is paid, the panel closes itself within five seconds and the main menu
        // returns.
        Run("wait 5");
        Assert.False(gm.Giftui.activeInHierarchy);
        Assert.True(gm.Mainui.activeInHierarchy);
    }
}
