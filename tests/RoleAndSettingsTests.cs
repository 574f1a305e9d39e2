// Characters and skins, and the settings, typed as a player would in the menu, and the rules they rest on.
using UnityEngine;
using Xunit;

public class RoleAndSettingsTests : Play
{
    // a start as of a new process (the statics these tests read back from the save are cleared), up to the menu
    void Start()
    {
        GameSetting.jiesuoSkin = new bool[18];
        GameSetting.CurrentSkin = new bool[18];
        GameSetting.list_baiRen_WuMian1 = new string[4];
        GameSetting.suiPianNum = 0;
        GameSetting.mNewYearFontArrary = new bool[12];
        GameSetting.islastleijifenshu = false;
        GameSetting.closeEffect = false;
        Uimanager.musicistrue = Uimanager.soundeffect = true;
        Uimanager.myhandedness = 0;
        StartGame();
        Type("logo_script._logocomplte", "wait 5");
    }

    const string Next = "click Canvas/playerMemu/nextSkin";

    [Fact]
    public void CharacterLocksSkinsFragmentsAndNewYearWordsAreKept()
    {
        Start();
        GameSetting.jiesuo_num = 0;
        Type("Uimanager.OnPlayerButtondown", "Uimanager.OnDaoKuangButtonDown", "Uimanager.OnXueJiButtonDown");
        Assert.True(GameSetting.bairenistrue && !GameSetting.daokuangistrue && !GameSetting.xuejiistrue);
        Assert.True(Uimanager._instance.weijisuodangmemu.activeSelf);
        GameSetting.jiesuo_num = -1;
        Type("Uimanager.OnXueJiButtonDown");
        Assert.True(GameSetting.xuejiistrue && PlayerPrefs.GetInt("xuejiistrue") == 1);
        levelButton talents = levelButton._instance;
        Type("levelButton.mBloodDescribe", "levelButton.mWudiDescribe");
        Assert.True(talents.leveldescribe.activeSelf && talents.ShieldlevelDes.activeSelf && !talents.BloodlevelDes.activeSelf);
        Type("levelButton.mWudiDescribe");
        Assert.False(talents.leveldescribe.activeSelf);

        // bairen's next skin (1) is locked: too few fragments show the tip and take nothing; 130 unlock it and roll
        Type("Uimanager.OnBaiRenButtonDown", Next);
        Assert.True(Uimanager._instance.skinRole[1].activeSelf);
        GameSetting.suiPianNum = 10;
        string seen = Type("Uimanager.OnHuanHuaButtonDown", "screen");
        Assert.Contains("Main Camera/mJieFenSuiPianNum_Text: 30", seen);
        Assert.Contains("Canvas/tipPanel/tipText: 皮肤碎片不足", seen);
        Assert.True(GameSetting.suiPianNum == 10 && !GameSetting.jiesuoSkin[1]);
        GameSetting.suiPianNum = 130;
        Type("Uimanager.OnHuanHuaButtonDown", "Uimanager.OnHuanHuaButtonDown", "Uimanager.OnHuanHuaButtonDown");
        string[] rolled = (string[])GameSetting.list_baiRen_WuMian1.Clone();
        Type("toggle Canvas/playerMemu/baoliu2", "Uimanager.OnHuanHuaButtonDown");
        string[] bonuses = GameSetting.list_baiRen_WuMian1;
        Assert.True(GameSetting.jiesuoSkin[1] && GameSetting.CurrentSkin[1]);
        Assert.True(rolled[1] != null && bonuses[0] == rolled[0] && bonuses[1] != null);
        Assert.Equal(10, (int)GameSetting.suiPianNum);

        // the worn skin's stats reach the run
        Type("Uimanager._OnBackButtondown", "Uimanager.OpenPlayModleMenu", "Uimanager._OnStartButtondown", "wait 3");
        Assert.NotNull(GameManger._instance);
        Assert.Equal(GameSetting.numPlayer1_MaxlifeValue, GameManger.num_blood);
        Assert.True(GameManger.num_blood > GameSetting.init_numPlayer1_MaxlifeValue);

        // the next start reads all back; New-Year skin 15 (four clicks on) opens with its four words only
        Start();
        Assert.True(GameSetting.bairenistrue && GameSetting.jiesuoSkin[1] && GameSetting.CurrentSkin[1]);
        Assert.Equal(bonuses, GameSetting.list_baiRen_WuMian1);
        Assert.Equal(10, (int)GameSetting.suiPianNum);
        Assert.Contains("Canvas/playerMemu/skinValue/bonus1: " + bonuses[0], Type("Uimanager.OnPlayerButtondown", "screen"));
        GameSetting.mNewYearFontArrary = new[] { false, false, false, false, true, true, true, false, false, false, false, false };
        Assert.Contains("tipText: 还没有集齐新年福字哦", Type(Next, Next, Next, Next, "Uimanager.OnNewYearSkinJieFeng", "screen"));
        Assert.False(GameSetting.jiesuoSkin[15]);
        GameSetting.mNewYearFontArrary[7] = true;
        Type("Uimanager.OnNewYearSkinJieFeng", "wait 3");
        Assert.True(GameSetting.jiesuoSkin[15] && GameSetting.CurrentSkin[15] && !GameSetting.CurrentSkin[1]);
    }

    [Fact]
    public void JiesuoNumOneOpensDaoKuangOnlyTwoOpensXueJi()
    {
        Start();
        GameSetting.jiesuo_num = 1;
        Type("Uimanager.OnPlayerButtondown", "Uimanager.OnXueJiButtonDown");
        Assert.True(GameSetting.bairenistrue && !GameSetting.xuejiistrue);
        Type("Uimanager.OnDaoKuangButtonDown");
        Assert.True(GameSetting.daokuangistrue && PlayerPrefs.GetInt("daokuangistrue") == 1);
        GameSetting.jiesuo_num = 2;
        Type("Uimanager.OnXueJiButtonDown");
        Assert.True(GameSetting.xuejiistrue && !GameSetting.daokuangistrue);
    }

    // skin 12 costs 600 to unlock; worn, a re-roll costs 60, shown and taken, also after the page is opened again
    [Fact]
    public void WornSkinTwelveRerollCostsSixty()
    {
        Start();
        GameSetting.suiPianNum = 700;
        Assert.Contains("mJieFenSuiPianNum_Text: 600", Type("Uimanager.OnPlayerButtondown", Next, Next, Next, Next, "screen"));
        Type("Uimanager.OnHuanHuaButtonDown");
        Assert.True(GameSetting.CurrentSkin[12] && GameSetting.suiPianNum == 100);
        Assert.Contains("mJieFenSuiPianNum_Text: 60", Type("Uimanager.OnBaiRenButtonDown", "screen"));
        Type("Uimanager.OnHuanHuaButtonDown");
        Assert.Equal(40, (int)GameSetting.suiPianNum);
    }

    // the soul bar starts at the score within its level: levels start at 0, 5000, 20000, 50000, 100000, ...
    [Fact]
    public void SoulBarStartsAtTheScoreWithinItsLevel()
    {
        Start();
        foreach ((int score, int bar) in new[] { (3000, 3000), (5000, 0), (35000, 15000), (150000, 50000), (1000000, 200000) })
        {
            loadscence.myuser.userleijiScore = score;
            Type("Uimanager.inithunjingnum");
            Assert.Equal(bar, GameSetting.lastleijifenshu);
        }
    }

    [Fact]
    public void SettingsAreSavedRestoredByLoadgameAndReadByTheRun()
    {
        Start();
        Type("Uimanager.OpenSettingMemu", "toggle Canvas/SettingMemu/BgmmusicT", "toggle Canvas/SettingMemu/soundeffectT",
            "toggle Canvas/SettingMemu/fanzhuanT", "toggle Canvas/SettingMemu/ScreenEffectT", "Uimanager.SetQualityDrop 0", "Uimanager.ChangeQuality");
        Assert.True(!Uimanager.musicistrue && !Uimanager.soundeffect && Uimanager.myhandedness == 1 && GameSetting.closeEffect);
        Assert.Equal(0, PlayerPrefs.GetInt("quality", 1));
        PlayerPrefs.SetInt("language", 2);

        Start();
        Type("Uimanager.loadgame");
        Assert.True(!Uimanager.musicistrue && !Uimanager.soundeffect && Uimanager.myhandedness == 1 && GameSetting.closeEffect);
        Assert.True(Uimanager._instance.BgmmusicT.isOn && Uimanager._instance.fanzhuanT.isOn);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Type("Uimanager.OpenPlayModleMenu", "Uimanager._OnStartButtondown", "wait 3");
        GameManger run = GameManger._instance;
        Assert.False(run.mMusic.activeSelf || run.mMuEffect.activeSelf || run.myfog.activeSelf);
        Assert.True(run.AttackBtn2.activeSelf && !run.AttackBtn.activeSelf);
        Assert.Equal("ui_lianjiimage2", run.ui_lianji.sprite.name);
    }
}
