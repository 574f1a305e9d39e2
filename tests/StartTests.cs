// The start to the menu (the save read back), the channel SDK, timers and locks.
using System.Collections.Generic;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    // a start from scene 0 as a new process; once a save exists the task list is left empty: only the save fills it
    void Start(bool saved = false)
    {
        loadscence.isLogin = false;
        GameSetting.hunhuonum = 0;
        taskManager.mytaskList = saved ? new List<task>() : taskManager.NewTaskList();
        StartGame();
        Type("wait 1");
        Assert.Equal(0, Scene);                                  // the logo stays until its animation ends
        Type("logo_script._logocomplte");
    }

    string ToMenu(bool saved = false)
    {
        Start(saved);
        Type("wait 5");
        Assert.Equal(2, Scene);
        return Type("screen");
    }

    [Fact]
    public void TheGameStartsToTheMenuAndTheNextStartReadsTheSave()
    {
        GameSetting.mTouTiaoProb = 0;
        Start();
        Type("wait 2.4");
        Assert.Equal(1, Scene);                                  // loadscence holds the menu for 2.6 s
        string menu = Type("wait 2.6", "screen");
        Assert.Contains("Main Camera/hunhuoNum_NormalText: 0", menu);
        Assert.Contains("Main Camera/hunjingleveltext: 1", menu);
        Assert.Contains("Main Camera/suiPian_Num_Text: 0", menu);
        Assert.Contains("Main Camera/mNewYearDay: 剩余7天", menu);   // InitGame's settings: New Year on, 7 days
        Assert.Equal(50, GameSetting.mTouTiaoProb);
        Assert.True(loadscence.isLogin);
        Assert.Equal(taskManager.NewTaskList().Count, taskManager.mytaskList.Count);
        Assert.True(Uimanager._instance.NewYearPanel.activeSelf); // shown once
        Type("Uimanager.OnWatchAdButtonDown", "wait 1");          // +300 hunhuo, saved

        menu = ToMenu(true);
        Assert.Contains("Main Camera/hunhuoNum_NormalText: 300", menu);
        Assert.Contains("myfuwen/hunhuoui_text: 300", menu);
        Assert.Equal(taskManager.NewTaskList().Count, taskManager.mytaskList.Count);
        Assert.False(Uimanager._instance.NewYearPanel.activeSelf);
    }

    // a new player on this device (no "myuser" pref) whose cloud save holds a user: LoadData restores it
    [Fact]
    public void WithoutTheSavedUserTheCloudSaveIsReadBack()
    {
        ToMenu();
        Type("Uimanager.OnWatchAdButtonDown", "wait 1");
        Assert.NotNull(ObscuredPrefs.GetString("myuser", null));
        UnityHost.Reset(Data);
        File.Delete(Path.Combine(Data, "playerprefs.json"));

        string menu = ToMenu(true);
        Assert.Null(ObscuredPrefs.GetString("myuser", null));
        Assert.Contains("Main Camera/hunhuoNum_NormalText: 300", menu);
        Assert.Equal(taskManager.NewTaskList().Count, taskManager.mytaskList.Count);
    }

    // the game server switches the gift card off: InitGame follows it and the menu hides the gift and inn buttons
    [Fact]
    public void TheGameServerCanSwitchTheGiftCardOff()
    {
        Directory.CreateDirectory(Data);
        File.WriteAllText(Path.Combine(Data, "server-settings.json"),
            "{\"adRateInfoChange\":{\"mTouTiaoProb\":50,\"mYomobProb\":50},\"newYearActiveChange\":{\"isOpen\":1,\"leftDay\":7},\"activeSwitchChange\":0}");
        ToMenu();
        Assert.False(GameSetting.isLiPing);
        Assert.False(Uimanager._instance.giftButton.activeSelf);
        Assert.False(Uimanager._instance.kezhanButton.activeSelf);
    }

    // the iOS review build's loading screen holds the next scene until its handler lets it in
    [Fact]
    public void IosLoadingHoldsTheNextSceneUntilLoinding()
    {
        Directory.CreateDirectory(Data);
        UnityHost.Reset(Data);
        UnityHost.RegisterScene(1, "iosloading", () => new GameObject("iosloading").AddComponent<iosloading>());
        UnityHost.RegisterScene(2, "memu 2", () => new GameObject("menu"));
        UnityHost.LoadScene(1);
        Type("wait 5");
        Assert.Equal(1, Scene);
        Type("iosloading.loinding", "wait 0.1");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void TheChannelSdkAnswersThroughOnDSDKMsgOnlyWhenInUse()
    {
        LockManager.UnLock("SDKLoginLock");
        Type("set DSDKManager.isUsing true");            // the channel build
        try
        {
            ToMenu();
            DSDKManager sdk = DSDKManager.Instance;
            List<string> seen = new List<string>();
            sdk.onLoginSucc = r => seen.Add("login " + r.name);
            sdk.onLoginCancel = () => seen.Add("cancel");
            sdk.onLogout = code => seen.Add("logout " + code);
            sdk.onExitConfirm = () => seen.Add("exit");
            Type("DSDKManager.Init", "DSDKManager.Login", "DSDKManager.Login", "wait 0.1");  // the second is locked out
            Type("DSDKManager.Logout", "key Escape", "wait 0.1");                          // Back in the menu: Exit
            Type("DSDKManager.OnDSDKMsg {\"eventName\":\"onLoginCancel\"}");
            Assert.Equal("standin", sdk.ChannelId);
            Assert.Equal(new[] { "login Player", "logout 1", "exit", "cancel" }, seen);

            DSDKManager.isUsing = false;
            Type("wait 3", "DSDKManager.Login", "DSDKManager.Logout", "DSDKManager.Exit", "wait 0.1");
            Assert.Equal(4, seen.Count);
        }
        finally
        {
            DSDKManager.isUsing = false;
        }
    }

    [Fact]
    public void TimersTickOnTheFrameLoopAndALockHoldsUntilItsTimeIsUp()
    {
        StartGame();
        List<string> seen = new List<string>();
        TimerManager.Get(1).SetLoops(3).OnStart(t => seen.Add("start")).OnComplete(t => seen.Add("loop")).OnEnd(t => seen.Add("end"));
        Timer paused = TimerManager.Get(0.5f).OnEnd(t => seen.Add("paused"));
        paused.isPause = true;
        Assert.True(LockManager.TryLock("test", 2));
        Type("wait 1.5");
        Assert.False(LockManager.TryLock("test", 2));
        Assert.Equal(new[] { "start", "loop" }, seen);
        Type("wait 2");
        Assert.True(LockManager.TryLock("test", 2));
        Assert.Equal(new[] { "start", "loop", "loop", "loop", "end" }, seen);
    }
}
