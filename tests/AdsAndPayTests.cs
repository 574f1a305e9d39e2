// Revive or double the reward by an ad, an ad for hunhuo in the menu, the shop, payments and the order check.
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using UnityEngine;
using Xunit;

public class AdsAndPayTests : Play
{
    // the menu of a new player; yomob is the share of ads TGSDK shows, the rest go to the channel SDK
    void Menu(int yomob = 100)
    {
        GameSetting.hunhuonum = 0;
        taskManager.mytaskList = taskManager.NewTaskList();
        loadscence.usermydingdan = new List<string>();
        StartGame();
        Type("logo_script._logocomplte", "wait 5");
        GameSetting.mYomobProb = yomob;
        GameSetting.mTouTiaoProb = 100 - yomob;
    }

    static int HunHuo => GameSetting.hunhuonum;

    static int SavedHunHuo() => JsonMapper.ToObject<myUser>(ObscuredPrefs.GetString("myuser", null)).userhunhuonum;

    // a run of a few steps (a gap is jumped, the rest attacked), then the life drains and the die animation ends
    void PlayToGameOver(int steps)
    {
        for (int i = 0; i < steps; i++)
        {
            Type(Key(), "wait 0.2");
            while (playercontrol._instance.isfly)
            {
                Type("wait 0.5");
            }
        }
        for (int i = 0; i < 120 && GameManger.num_lifetime > 0; i++)
        {
            Type("wait 1");
        }
        Type("playercontrol.Playerdie", "wait 1");
    }

    void StartRun(int yomob)
    {
        Menu(yomob);
        Type("Uimanager.OpenPlayModleMenu", "Uimanager.OnSelectTogole", "Uimanager._OnStartButtondown", "wait 3");
    }

    [Fact]
    public void AnAdRevivesOnceAndDoublesTheRunsHunHuoOnce()
    {
        StartRun(100);
        PlayToGameOver(35);
        Assert.Contains("Canvas/fuHuoTime:", Type("screen"));
        Type("GameManger._onfuhuoButtonDown", "wait 1");
        Assert.False(GameManger.GameOver);
        Assert.Equal(GameManger.num_blood, GameManger.num_lifetime);
        Assert.True(playercontrol._instance.iswudi);
        Assert.False(GameManger._instance.MemuGameover.activeSelf);

        PlayToGameOver(0);
        Assert.DoesNotContain("Canvas/fuHuoTime:", Type("screen"));
        Assert.True(GameManger._instance.MemuGameover.activeSelf);
        Type("wait 3");
        int won = GameManger._instance.shoujihunhuonum, before = HunHuo;
        Assert.True(won > 0);
        Type("GameManger.OnHunHuoDoubleButtonDown", "wait 1");
        Assert.Equal(before + won, HunHuo);
        Assert.Equal(before + won, SavedHunHuo());
        Type("GameManger.OnHunHuoDoubleButtonDown", "wait 1");
        Assert.Equal(before + won, HunHuo);
    }

    // the game-over menu's own revive button, after the reward was doubled: the revive ad must not double it again
    [Fact]
    public void AReviveAfterTheDoubledRewardDoesNotDoubleItAgain()
    {
        StartRun(0);
        PlayToGameOver(35);
        Type("wait 8");
        int won = GameManger._instance.shoujihunhuonum;
        Assert.True(won > 0);
        Type("GameManger.OnHunHuoDoubleButtonDown", "wait 1");
        Assert.Equal(2 * won, HunHuo);
        Type("GameManger._onfuhuoButtonDown", "wait 1");
        Assert.False(GameManger.GameOver);
        Assert.Equal(2 * won, HunHuo);
    }

    // AnysdkAds asked for an ad while none can be shown (no network): its lock closes
    [Fact]
    public void AnysdkAdsWithNoAdToShowClosesItsLock()
    {
        StartRun(100);
        PlayToGameOver(0);
        AnysdkAds.SetLockGo(GameManger._instance.adLoad);
        Application.internetReachability = NetworkReachability.NotReachable;
        Type("AnysdkAds.ShowAd", "wait 1");
        Assert.False(GameManger._instance.adLoad.activeSelf);
    }

    [Fact]
    public void AnAdInTheMenuGives300HunHuoThenTheButtonWaits15Seconds()
    {
        Menu();
        Type("Uimanager.OnWatchAdButtonDown", "wait 1");
        Assert.Equal(300, HunHuo);
        Assert.Equal(300, SavedHunHuo());
        Assert.Contains("Main Camera/hunhuoNum_NormalText: 300", Type("screen"));

        Type("Uimanager.OnWatchAdButtonDown", "wait 1");
        Assert.Equal(300, HunHuo);
        Type("wait 14", "Uimanager.OnWatchAdButtonDown", "wait 1");
        Assert.Equal(600, HunHuo);
    }

    [Fact]
    public void TheChannelSdkAdRewardsTheSameWay()
    {
        Menu(0);
        Type("Uimanager.OnWatchAdButtonDown", "wait 1");
        Assert.Equal(300, HunHuo);
    }

    // the channel SDK's pay: the order server gives a bill number, the SDK answers unpaid
    static DProductInfo Pay(string productId, List<string> failures)
    {
        DSDKManager.isUsing = true;
        DSDKManager.Instance.onPayFail = failures.Add;
        DProductInfo product = new DProductInfo { productId = productId, productName = productId, productDes = productId, productPrice = "6" };
        DSDKManager.Instance.PayByProduct(product);
        return product;
    }

    [Fact]
    public void ShopPagesSwitchAndAPaymentStaysUnpaid()
    {
        Menu();
        Assert.Contains("Canvas/shopMemu/iaphunhuonum: 0", Type("Uimanager.OpenShop", "screen"));
        Uimanager ui = Uimanager._instance;
        Type("Uimanager.NextIapPage");
        Assert.True(ui.iap_page02.activeSelf);
        Assert.False(ui.iap_page01.activeSelf);
        Type("Uimanager.NextIapPage");
        Assert.True(ui.iap_page01.activeSelf);
        Assert.DoesNotContain("Canvas/shopMemu/iaphunhuonum: 0", Type("Uimanager.CloseShop", "screen"));

        List<string> failures = new List<string>();
        DProductInfo product = Pay("hunhuo_1", failures);
        Type("wait 1");
        DSDKManager.isUsing = false;
        Assert.Equal(new[] { "支付未完成" }, failures);
        Assert.NotNull(product.transNo);

        // the unconfirmed order, as the saved user holds it, is checked when the player opens the characters
        loadscence.usermydingdan.Add(product.transNo);
        Type("Uimanager._OnlevelButtondown", "wait 3");
        Assert.Empty(loadscence.usermydingdan);
        Assert.Equal(0, HunHuo);
        Assert.Equal(0, SavedHunHuo());
    }

    [Fact]
    public void OnlyOrdersMarkedPaidGrantTheirHunHuo()
    {
        Menu();
        foreach (string productId in new[] { "hunhuo_1", "hunhuo_2", "hunhuo_3" })
        {
            DProductInfo product = new DProductInfo { productId = productId, productName = productId, productDes = productId, productPrice = "6" };
            DNetController.Instance.GetBillNo(product, (isErr, res) => loadscence.usermydingdan.Add(res.billNoChange.orderNumber));
        }
        Type("wait 1");
        loadscence.usermydingdan.ForEach(StandIn.Servers.MarkPaid);
        Type("Uimanager._OnlevelButtondown", "wait 3");
        Assert.Equal(3300 + 13200 + 33000, HunHuo);
        Assert.Equal(3300 + 13200 + 33000, SavedHunHuo());
        Assert.Equal(-1, GameSetting.jiesuo_num);
        Assert.Empty(loadscence.usermydingdan);
    }
}
