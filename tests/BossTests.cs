// The five bosses fought from the menu (time window, life bars, win, cool-down) and the paid boss refresh.
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class BossTests : Play
{
    static BossManager Boss => BossManager._instance;

    // a player in the menu whose soul level (20000 accumulated score: level 3) uncovers boss mode; the save holds the
    // boss of the day (bossModeIndex)
    void ToMenu(int boss)
    {
        loadscence.isLogin = false;
        GameSetting.hunhuonum = 0;
        GameSetting.islastleijifenshu = false;
        taskManager.mytaskList = taskManager.NewTaskList();
        StartGame();
        PlayerPrefs.SetInt("bossModeIndex", boss);
        Type("logo_script._logocomplte");
        loadscence.myuser.userleijiScore = 20000;
        Assert.Contains("Main Camera/hunjingleveltext: 3", Type("wait 5", "Uimanager.OpenPlayModleMenu", "screen"));
        Assert.False(Uimanager._instance.bossDangBan.activeSelf);
    }

    [Theory]
    [InlineData(0, 4)]   // ZhiNian: climbs
    [InlineData(1, 5)]   // WangNian: runs along its trail, its skill after a window
    [InlineData(2, 6)]   // TanNian
    [InlineData(3, 7)]   // HenNian: carries the player on its back
    [InlineData(4, 8)]   // ChenNian: stays far off, floors fly at the player (no window)
    public void EachBossIsFoughtToAWinAndThenCoolsDown(int boss, int scene)
    {
        ToMenu(boss);
        Type("Uimanager.OnBossModeButtonDown", "wait 2");
        Assert.Equal(scene, Scene);
        int windows = 0;
        bool inWindow = false;
        for (int i = 0; i < 400 && Boss.bossLifeValue > 0; i++)
        {
            playercontrol player = playercontrol._instance;
            if (Boss.isHenNianBoss && player.fangchuban.activeSelf && !player.isboss)
            {
                Type("ButtonChange.TimeScaleRecover");   // the end of the ride's animation gives the keys back
            }
            if (Boss.isChenNianBoss && floorcreat.floorlist.Count == 0)
            {
                Type("wait 0.2");                        // waits for the next floor to fly in
                continue;
            }
            Type(Key(), "wait 0.2");
            if (player.isboss && !inWindow)
            {
                windows++;
                Assert.True(Boss.bossTimeSlider.activeSelf);
                Assert.False(Boss.isBossMove);
                if (windows == 1)
                {
                    Type("BossShanShuo.shanshuojieshu");     // the timer's blink ends: the timer goes
                    Assert.False(Boss.bossTimeSlider.activeSelf || Boss.bossTimeSliderTu.activeSelf);
                }
            }
            inWindow = player.isboss;
            // the blows take the yellow bar, then the violet, then the red
            Assert.True(Boss.bossLifeSliderViolet.value == 1000 || Boss.bossLifeSliderYellow.value == 0);
            Assert.True(Boss.bossLifeSliderRed.value == 1000 || Boss.bossLifeSliderViolet.value == 0);
        }
        Assert.True(Boss.bossLifeValue <= 0);
        Assert.True(boss == 4 ? windows == 0 : windows >= 3);   // each window ends, the boss moves on, is reached again
        Assert.Equal(0f, Boss.bossLifeSliderYellow.value + Boss.bossLifeSliderViolet.value + Boss.bossLifeSliderRed.value);
        Assert.Equal(boss == 1, Boss.isBossWangNianSkill);

        // the win: settlement shown and saved, the boss cools down
        Assert.Contains("Canvas/MemuGameover/score", Type("wait 5", "screen"));
        Assert.True(GameManger._instance.isSuccess && GameManger._instance.winText.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("isBossShoulie"));
        Assert.Contains("\"userhunhuonum\"", ObscuredPrefs.GetString("myuser"));
        Assert.True(GameSetting.isBossShoulie && GameSetting.isBosstime > GameSetting.getCurrentTime());
        Type("GameManger._OnmemuButtonDown", "wait 5", "Uimanager.OpenPlayModleMenu");
        Assert.Contains("Canvas/bossTip/child1/child2: BOSS已狩猎", Type("Uimanager.OnBossModeButtonDown", "wait 2", "screen"));
        Assert.Equal(2, Scene);

        // once the cool-down is over, opening the modes shows the next boss (one on, not two)
        GameSetting.isBosstime = 0;
        Type("Uimanager.OpenPlayModleMenu");
        Assert.Equal((boss + 1) % 5, GameSetting.bossModeIndex);
        Assert.False(GameSetting.isBossShoulie || GameSetting.isBossStart);
    }

    [Fact]
    public void ThreeThousandHunhuoRefreshTheHuntedBossAndLessShowTheShortfall()
    {
        ToMenu(0);
        GameSetting.BossShouLieComplte();                // ZhiNian hunted: cooling down
        Assert.Contains("BOSS已狩猎", Type("Uimanager.OnBossModeButtonDown", "screen"));
        Assert.Contains("Canvas/bossTip/child1/child2: 魂火不足3000", Type("Uimanager.OnBossHunHuoButtonDown", "screen"));
        Assert.Equal(0, (int)GameSetting.hunhuonum);
        Assert.Equal(0, GameSetting.bossModeIndex);
        Type("Uimanager.OnBossHunHuoButtonDown");        // the second touch closes the tip
        Assert.False(Uimanager._instance.bossTip.activeSelf);

        Type("SDKManager.OnFocusWXPublic hmninja://65c6a1c70268eb2f");   // a listed code: +4000
        Type("Uimanager.OnBossModeButtonDown", "Uimanager.OnBossHunHuoButtonDown", "wait 1");
        Assert.Equal(1000, (int)GameSetting.hunhuonum);
        Assert.Equal(1000, loadscence.myuser.userhunhuonum);
        Assert.Equal(1, PlayerPrefs.GetInt("bossModeIndex"));
        Assert.False(GameSetting.isBossShoulie || GameSetting.isBossStart);
        Assert.Contains("Main Camera/boss_Name_Text: 妄念", Type("screen"));
        Type("Uimanager.OnBossModeButtonDown", "wait 2");
        Assert.Equal(5, Scene);
    }
}
