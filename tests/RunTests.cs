// Playing a run; losing, settling and saving; pause, restart and menu; first-time pop-ups and the rate prompt.
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Xunit;

public class RunTests : Play
{
    static playercontrol Pc => playercontrol._instance;
    static GameManger Gm => GameManger._instance;

    // a new player (or, saved, the next start) at the menu; the run's statics as a fresh process has them
    void ToMenu(bool saved = false)
    {
        loadscence.isLogin = false;
        GameSetting.hunhuonum = 0;
        taskManager.mytaskList = saved ? new List<task>() : taskManager.NewTaskList();
        StartGame();
        Type("logo_script._logocomplte", "wait 5");
    }

    // the menu's play button with the difficulty on show (a new player: the tutorial)
    void Play(string toggle = null)
    {
        ToMenu();
        Type("Uimanager.OpenPlayModleMenu");
        if (toggle != null)
        {
            Type("toggle Canvas/playModleMenu/" + toggle);
        }
        Type("Uimanager.OnSelectTogole", "Uimanager._OnStartButtondown", "wait 3");
    }

    void Steps(int n)
    {
        for (int i = 0; i < n; i++)
        {
            Type(Key(), "wait 0.2");
        }
    }

    // the next floor holds pick-up k (0 scroll, 1 blood, 2 invincibility) instead of its enemy or gap
    static void PutPickUp(int k)
    {
        GameObject old = floorcreat.enmylist[0];
        floorcreat.enmylist[0] = Object.Instantiate(Pc.daoju[k], old.transform.position, Quaternion.identity);
        Object.Destroy(old);
    }

    [Fact]
    public void ATutorialRunStepsKillsScoresAndChangesLevel()
    {
        Play();
        Assert.Equal(3, Scene);
        Assert.True(floorcreat.floorlist.Count >= 9);               // floors made ahead, each with its enemy or gap
        GameObject enemy = floorcreat.enmylist[0];
        Type("key Z", "wait 0.2");
        Assert.False(enemy.transform.GetChild(0).gameObject.activeSelf);   // killed
        Assert.True(enemy.transform.GetChild(1).gameObject.activeSelf);    // its hit effect, ended by its animation
        Type("nueshadie.die");
        Assert.False(enemy.transform.GetChild(1).gameObject.activeSelf);
        Steps(19);                                                   // the tutorial's first 20 floors hold enemies
        string screen = Type("screen");
        Assert.Contains("Canvas/gamememu/score: 26", screen);        // 1 a step, 2 from a combo of 15
        Assert.Contains("Canvas/gamememu/lianji: 20", screen);
        for (int i = 0; i < 70 && !Pc.isfly; i++)
        {
            Steps(1);
        }
        Assert.True(Pc.isfly);                                       // floor 75: the level's end, the flight
        Assert.Equal(1, Gm.level_num);
        Type("playercontrol.OnAttackButtonDown", "playercontrol.SetLeftAndRight");   // steer right, into the coins
        for (int i = 0; i < 20 && Pc.isfly; i++)
        {
            Type("wait 0.5");
        }
        Assert.False(Pc.isfly);
        Assert.Equal(1, GameSetting.chooeslevel_num);                // landed in level 1
        Assert.True(Gm.shoujihunhuonum > 0);                         // the hunhuo coins picked up in flight
    }

    [Fact]
    public void WhenLifeRunsOutTheRunIsSettledAndTheNextStartShowsTheHunhuo()
    {
        Play();
        Steps(40);
        Assert.Equal(88, (int)playercontrol.score);
        Type("wait 90");                                             // the tutorial drains 0.5 life a second
        Assert.Equal(0f, GameManger.num_lifetime);                   // the die animation plays ...
        Assert.False(GameManger.GameOver);
        Type("playercontrol.Playerdie", "wait 10");                  // ... and its end ends the run
        Assert.True(GameManger.GameOver);
        string screen = Type("screen");
        Assert.Contains("Canvas/MemuGameover/score: ", screen);
        Assert.Contains("Canvas/MemuGameover/maxlianji: 40", screen);
        Assert.Contains("Canvas/MemuGameover/money: 5", screen);      // a score of 31-100 earns 5 hunhuo
        Assert.Equal(5, loadscence.myuser.userhunhuonum);
        Assert.Contains("{\"name\":\"最高连击达到\",\"currentvalue\":\"40\"}", loadscence.myuser.userTaskList);

        ToMenu(true);
        Assert.Contains("Main Camera/hunhuoNum_NormalText: 5", Type("screen"));
    }

    [Fact]
    public void PauseStopsTimeTheCountdownResumesRestartAndMenuResetTheRun()
    {
        Play();
        Steps(5);
        Type("GameManger.OnPauseButtonDown", "key Z", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("Canvas/gamememu/score: 5", Type("screen"));  // no step while paused
        Type("GameManger.OnPlayButtonDown", "PauseDaoShu.On3s");
        Assert.Contains("Canvas/PauseText/number: 3", Type("screen"));
        Type("PauseDaoShu.On2s", "PauseDaoShu.On1s", "PauseDaoShu.OnTheEnd");
        Assert.Equal(1f, Time.timeScale);
        Steps(1);
        Assert.Contains("Canvas/gamememu/score: 6", Type("screen"));

        GameManger before = Gm;
        Type("GameManger._OnRestartButtonDown", "wait 2");
        Assert.Equal(3, Scene);
        Assert.NotSame(before, Gm);
        Assert.Contains("Canvas/gamememu/score: 0", Type("screen"));
        Steps(1);
        Assert.Contains("Canvas/gamememu/score: 1", Type("screen"));

        Type("GameManger._OnmemuButtonDown", "wait 3");
        Assert.Equal(2, Scene);
        Assert.Empty(floorcreat.floorlist);
        Assert.Empty(floorcreat.enmylist);
        Assert.Equal(0, floorcreat.num_floor);
        Assert.Equal(0, (int)playercontrol.score);
        Assert.False(GameManger.GameOver);
    }

    [Fact]
    public void FirstPickUpsShowTheirHelpUntilClosedAndTheRatePromptIsAnswered()
    {
        Play();
        Steps(2);
        float life = GameManger.num_lifetime;
        PutPickUp(1);
        Type("key Z", "wait 0.2");                                   // any step takes a pick-up: blood
        Assert.True(Gm.frist_xuepingMemu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameManger.num_lifetime > life + 20f);           // +100, up to three bars
        Type("GameManger.CloseFrist_xuepingMemu", "wait 0.2");
        Assert.False(Gm.frist_xuepingMemu.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("frist_xueping"));
        Assert.Equal(1f, Time.timeScale);

        PutPickUp(2);
        Type("key X", "wait 0.2");                                   // invincibility
        Assert.True(Gm.frist_wudiMemu.activeSelf);
        Type("GameManger.CloseFrist_wudiMemu", "wait 0.2");
        Assert.Equal(1, PlayerPrefs.GetInt("frist_wudi"));
        Assert.True(Pc.iswudi);

        PutPickUp(0);
        Type("key Z", "wait 0.2");                                   // a scroll: the cross
        Assert.True(Gm.frist_juanzhouMemu.activeSelf);
        int score = playercontrol.score;
        Type("GameManger.CloseFrist_juanzhouMemu", "wait 2");
        Assert.Equal(1, PlayerPrefs.GetInt("frist_juanzhou"));
        Assert.True(playercontrol.score > score + 5);                // the cross steps by itself
        Type("crosstushanshuo.shanshuojieshu");                      // its blink ends it
        Assert.False(Pc.crossshow.activeSelf);

        Type("GameManger.closexinshouMemu");
        Assert.Equal(1, PlayerPrefs.GetInt("fristopengame"));
        Type("GameManger.OnYiHouZaiShuo");
        Assert.Equal(1, PlayerPrefs.GetInt("pingjia1"));
        Assert.Equal(0, GJCNativeShare.RatingRequests);
        Type("GameManger.On5xinGood");
        Assert.Equal(1, PlayerPrefs.GetInt("pingjia"));
        Assert.Equal(1, GJCNativeShare.RatingRequests);
    }

    // the cross's slow-down (a tween of Time.timeScale) paused by the pause button goes on after the countdown
    [Fact]
    public void TheCountdownResumesThePausedCrossSlowDown()
    {
        Play();
        Steps(2);
        PutPickUp(0);
        Type("key Z", "wait 0.2", "GameManger.CloseFrist_juanzhouMemu");
        for (int i = 0; i < 100 && !Pc.crosstweener.IsPlaying(); i++)
        {
            Type("wait 0.02");
        }
        Type("wait 0.1", "GameManger.OnPauseButtonDown", "wait 1", "GameManger.OnPlayButtonDown", "PauseDaoShu.OnTheEnd");
        float resumed = Time.timeScale;
        Assert.True(resumed < 1f);
        Type("wait 0.2");
        Assert.True(Time.timeScale < resumed);
    }

    // bairen's skill shield (200) takes two wrong keys; the next breaks the combo and costs life (1 in the tutorial);
    // so does an enemy left standing 0.7 s; the combo's animation ends the combo unless the player stepped again
    [Fact]
    public void AWrongMoveOrAnEnemyLeftStandingCostsLifeAndTheCombo()
    {
        Play();
        Steps(3);
        Type("key X", "key X");                                      // an enemy is attacked, not jumped
        Assert.Contains("Canvas/gamememu/lianji: 3", Type("screen"));
        float life = GameManger.num_lifetime;
        Type("key X");
        Assert.Contains("Canvas/gamememu/lianji: 0", Type("screen"));
        Assert.Equal(life - 1f - 0.5f / 60f, GameManger.num_lifetime, 3);
        Steps(2);
        life = GameManger.num_lifetime;
        Type("wait 0.75");
        Assert.Equal(life - 1f - 0.5f * 0.75f, GameManger.num_lifetime, 1);
        Steps(2);
        Assert.Equal(2, Pc.num_lianji);
        Type("lianjiUI.Lianjishuguilin");
        Assert.Equal(0, Pc.num_lianji);
    }

    // once the tutorial is won the menu's animation (UiDifficulty) shows 下忍 and 100s; the 100-second mode runs on
    // its timer (a wrong key -5 s) and ends the run at 0; a training run plays the chosen role
    [Fact]
    public void The100SecondModeRunsOnItsTimerAndATrainingRunPlaysItsRole()
    {
        ToMenu();
        PlayerPrefs.SetInt("SuccessJiaoCheng", 1);
        Type("Uimanager.OpenPlayModleMenu", "UiDifficulty.UiMove", "wait 2", "toggle Canvas/playModleMenu/100s",
            "Uimanager.OnSelectTogole", "Uimanager._OnStartButtondown", "wait 3");
        Assert.True(Gm.isTimeMode);
        Steps(1);
        Type("key " + (Key() == "key Z" ? "X" : "Z"), "wait 0.2");
        Assert.Equal(100f - 5f - 0.4f, (float)Gm.timeModeTimer, 0);
        Assert.False(GameManger.GameOver);
        Type("wait 95");
        Assert.True(GameManger.GameOver);

        ToMenu();
        Type("Uimanager.OnXueLianButtonDown daokuang", "wait 3");
        Assert.Equal(3, Scene);
        Assert.True(GameSetting.isXueLianMode);
        Assert.True(Pc.myplayer[1].activeSelf);
        Steps(1);
        Assert.Equal(2, Pc.num_lianji);                              // daokuang counts two a step
    }
}
