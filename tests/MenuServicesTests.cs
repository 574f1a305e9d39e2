// Tasks, the leaderboard and name, the redeem code and binding, the privacy view: driven from the menu as the host does.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuServicesTests : Play
{
    const string RankUrl = "http://rank.example:82/renxin/index.php/ajaxgateway/index/user_c/getRankList";

    // a new player (or, with the same folder, the next start) at the menu; statics as a fresh process has them
    void Menu()
    {
        StandIn.RealNameService.IsVerified = false;
        GameSetting.hunhuonum = 0;
        taskManager.mytaskList = taskManager.NewTaskList();
        loadscence.usermydingdan = new List<string>();
        StartGame();
        Type("logo_script._logocomplte", "wait 5");
    }

    // the player types into a field
    static void Enter(string path, string text) => GameObject.Find(path).GetComponent<InputField>().text = text;

    static bool Shown(string path) => GameObject.Find(path) != null;

    static string Text(string path) => GameObject.Find(path).GetComponent<Text>().text;

    // the rank rows on screen: "rank name score role"
    static List<string> Rows(string content) => GameObject.Find(content).transform.Cast<Transform>()
        .Select(row => string.Join(" ", Enumerable.Range(0, 4).Select(k => row.GetChild(k).GetComponent<Text>().text))).ToList();

    // other players post their scores to the rank server (another device each)
    static void Others(string type, params int[] scores)
    {
        for (int i = 0; i < scores.Length; i++)
        {
            var fields = new Dictionary<string, string>
            {
                ["userName"] = "p" + type + i, ["simDeviceKey"] = "other" + type + i, ["type"] = type,
                ["score"] = scores[i].ToString(), ["occupation"] = "刀狂",
            };
            StandIn.Servers.Request(RankUrl, fields, out _);
        }
    }

    [Fact]
    public void ARevivalCompletesATaskCountedShownAndSaved()
    {
        Menu();
        Type("Uimanager.OpenPlayModleMenu", "Uimanager.OnSelectTogole", "Uimanager._OnStartButtondown", "wait 3",
            "wait 90", "playercontrol.Playerdie", "wait 3",                 // the tutorial's life drains: the die animation ends
            "GameManger._onfuhuoButtonDown", "wait 95", "playercontrol.Playerdie", "wait 10");   // revived by an ad, then over
        Assert.Contains("Canvas/MemuGameover/achievementpanel/achievement(Clone)/des: 累计复活1", Type("screen"));

        Type("GameManger._OnmemuButtonDown", "wait 5", "Uimanager.OpenAchievementMemu", "taskManager.OnOpenTaskMemu");
        Assert.Equal("累计复活10  1/3", Text("achievementmemu/taskPanel/child19"));   // the next goal, 1 of 3 done
        Assert.Equal(1, taskManager._instacnce.numtotalcompletetask);
        Assert.Equal(10, taskManager._instacnce.numhonor);

        // a paid order for hunhuo_1 unlocks 刀狂: task 18's first level and its tip
        DNetController.Instance.GetBillNo(new DProductInfo { productId = "hunhuo_1", productName = "hunhuo_1", productDes = "", productPrice = "6" },
            (isErr, res) => loadscence.usermydingdan.Add(res.billNoChange.orderNumber));
        Type("wait 1");
        loadscence.usermydingdan.ForEach(StandIn.Servers.MarkPaid);
        Type("Uimanager._OnlevelButtondown", "wait 3");
        Assert.Equal("解锁角色：刀狂", Text("Canvas/achTip"));
        Assert.Equal(2, taskManager._instacnce.numtotalcompletetask);

        Menu();
        Assert.Equal(2, taskManager._instacnce.numtotalcompletetask);   // read back from the saved user
        Assert.Equal(20, taskManager._instacnce.numhonor);
    }

    [Fact]
    public void NameRegisteredScorePostedRanksShownBestFirst()
    {
        Menu();
        Others("-1", 3000, 500);
        GameSetting.maxscore = 1500;
        GameSetting.timeModMaxScore = 80;
        Type("Uimanager.OpenRank");
        Assert.True(Shown("Canvas/CreatUserMenu"));
        Assert.False(Shown("Canvas/RankMenu"));

        Enter("Canvas/CreatUserMenu/name", "ninja");
        Type("Uimanager.OnCreatUser", "wait 1");
        Assert.False(Shown("Canvas/CreatUserMenu"));
        Assert.Equal(new[] { "1 p-10 3000 刀狂", "2 ninja 1500 白刃", "3 p-11 500 刀狂" }, Rows("RankMenu/Scroll View/Content"));
        Assert.Equal("2", Text("RankMenu/myRank"));
        Assert.Equal("ninja", PlayerPrefs.GetString("username"));

        // the 100-second tab: a shorter list after the longer one
        Type("Uimanager.On100sButtonDown", "wait 1");
        Assert.Equal("极速排行", Text("RankMenu/title"));
        Assert.Equal(new[] { "1 ninja 80 白刃" }, Rows("RankMenu/Scroll View/Content"));
    }

    [Fact]
    public void TakenNameSendsThePlayerBackToTheName()
    {
        Menu();
        Others("-1", 100);
        Type("Uimanager.OpenRank");
        Enter("Canvas/CreatUserMenu/name", "p-10");
        Type("Uimanager.OnCreatUser", "wait 1");
        Assert.False(Shown("Canvas/RankMenu"));
        Assert.True(Shown("Canvas/CreatUserMenu"));
        Assert.Contains("名字已被使用请重新输入", Type("screen"));
        Assert.Equal("", PlayerPrefs.GetString("username"));

        Enter("Canvas/CreatUserMenu/name", "ninja");
        Type("Uimanager.OnCreatUser", "wait 1");
        Assert.Equal(2, Rows("RankMenu/Scroll View/Content").Count);
    }

    // the rank's scroll view lower on the screen: the rows inside it are shown
    [Fact]
    public void RowsInAScrollViewBelowTheMiddleAreShown()
    {
        Menu();
        Uimanager._instance.paihangmemu.transform.parent.position = new Vector3(0, -3, 0);
        Type("Uimanager.OpenRank");
        Enter("Canvas/CreatUserMenu/name", "ninja");
        Type("Uimanager.OnCreatUser", "wait 1");
        Assert.Contains("Canvas/RankMenu/Scroll View/Content/paihangpre(Clone)/name: ninja", Type("screen"));
    }

    // a training map's rank: the name made there shows the map's rows; another map's shorter list replaces them
    [Fact]
    public void TrainingMapRanksAfterTheName()
    {
        Menu();
        Others("2", 700, 300);
        GameSetting.xueLianBaiRenScore = 500;
        GameSetting.xueLianDaoKuangScore = 40;
        Type("Uimanager.JudgeUserAndOpenRankXueLian 断崖");
        Enter("Canvas/CreatUserMenuXueLian/name", "ninja");
        Type("Uimanager.OnCreatUserXueLian", "wait 1");
        Assert.Equal("断崖排行", Text("RankMenuXueLian/title"));
        Assert.Equal(new[] { "1 p20 700 刀狂", "2 ninja 500 白刃", "3 p21 300 刀狂" }, Rows("RankMenuXueLian/Content"));

        Type("Uimanager.CloseRankXueLian", "Uimanager.JudgeUserAndOpenRankXueLian 雨夜", "wait 1");
        Assert.Equal(new[] { "1 ninja 40 刀狂" }, Rows("RankMenuXueLian/Content"));
        Assert.Equal("1", Text("RankMenuXueLian/myRank"));
    }

    [Fact]
    public void CodeAddsItsHunHuoOnceAndBindingGoesToTheGameServer()
    {
        Menu();
        Type("SDKManager.OnFocusWXPublic hmninja://5f8d096431d28413");
        Assert.Equal(1000, (int)GameSetting.hunhuonum);
        Type("SDKManager.OnFocusWXPublic hmninja://5f8d096431d28413", "SDKManager.OnFocusWXPublic hmninja://5f8d",
            "SDKManager.OnFocusWXPublic hmninja://0000000000000000");
        Assert.Equal("1000", Uimanager._instance.iaphunhuonum.text);
        Menu();
        Assert.Equal(1000, (int)GameSetting.hunhuonum);

        Type("Uimanager.OnGetUserInfo", "wait 1");
        Assert.True(Shown("mBindPage/bind"));
        Assert.Equal("账号未绑定请重新输入", Text("mBindPage/bind/tip"));
        Enter("mBindPage/bind/account", "ninja@example");
        Enter("mBindPage/bind/password", "secret");
        Type("Uimanager.OnBindUser", "wait 1");
        Assert.Equal("绑定成功！！", Text("mBindPage/bind/tip"));
        Type("Uimanager.OnGetUserInfo", "wait 1");
        Assert.True(Shown("mBindPage/account"));
        Assert.False(Shown("mBindPage/bind"));
    }

    // without the network a bind and the account's state say so
    [Fact]
    public void WithoutTheNetworkBindingAndUserInfoShowTheError()
    {
        Menu();
        Type("Uimanager.OnGetUserInfo", "wait 1");
        Application.internetReachability = NetworkReachability.NotReachable;
        Enter("mBindPage/bind/account", "ninja@example");
        Enter("mBindPage/bind/password", "secret");
        Type("Uimanager.OnBindUser", "wait 1");
        Assert.Equal("Cannot resolve destination host", Text("mBindPage/bind/tip"));
        Type("Uimanager.OnGetUserInfo", "wait 1");
        Assert.Contains("Canvas/tipPanel/tipText: Cannot resolve destination host", Type("screen"));
    }

    [Fact]
    public void PrivacyOkRefusedUntilScrolledToTheEnd()
    {
        Menu();
        Image ok = GameObject.Find("YszcView/Button").GetComponent<Image>();
        Assert.Equal(0.3f, ok.color.a, 3);
        Type("click Canvas/YszcView/Button");
        Assert.True(Shown("Canvas/YszcView"));
        Assert.Equal("请阅读完《隐私政策》", Text("Canvas/aasTip"));

        Type("scroll Canvas/YszcView/Image/Scrollbar Vertical 0", "click Canvas/YszcView/Button");
        Assert.Equal(1f, ok.color.a);
        Assert.False(Shown("Canvas/YszcView"));
        Assert.Equal("请先完成实名认证", Text("Canvas/aasTip"));   // the controller goes on: the real-name check

        // verified while the view is up: OK closes at once
        Menu();
        StandIn.RealNameService.IsVerified = true;
        Type("click Canvas/YszcView/Button");
        StandIn.RealNameService.IsVerified = false;
        Assert.False(Shown("Canvas/YszcView"));
    }
}
