// Drawing, making, dismantling and equipping runes in the menu, typed as a player would, and the rules
// they rest on (a failed or empty drawing, the redraw refund, the 27-rune cap).
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuneTests : Play
{
    // a start as of a new process (StartGame clears the rune statics; the paint cost, selection and tasks too), up to the menu, with hunhuo
    void Start(int hunhuo = 0)
    {
        MyPaint.subhunhuonum = 0;
        Uimanager.selectfuwen = null;
        taskManager.mytaskList = taskManager.NewTaskList();
        StartGame();
        Type("logo_script._logocomplte", "wait 5");
        if (hunhuo > 0)
        {
            GameSetting.hunhuonum = loadscence.myuser.userhunhuonum = hunhuo;
        }
    }

    // one stroke over these trigger zones, the same time in each (an even drawing), then the make button
    static string[] Draw(params int[] zones)
    {
        var lines = new List<string> { "MyPaint.setIsPaint 1", "touch 600 300" };
        int x = 600;
        foreach (int zone in zones)
        {
            lines.Add("MyPaint.setMyTriggerenter0" + zone + " 1");
            lines.AddRange(Enumerable.Range(0, 3).Select(i => "touch " + (x += 40) + " " + (300 + 25 * (zone % 2))));
            lines.AddRange(new[] { "wait 0.1", "MyPaint.setMyTriggerenter0" + zone + " 0" });
        }
        lines.AddRange(new[] { "release", "myfuwen.addFuwen", "wait 1" });
        return lines.ToArray();
    }

    static readonly string[] Rune = Draw(1, 2, 3, 4);   // judged "生命上限+10", red

    static string[] Equip(string role) => new[] { "myfuwen.OnFWShowClick", "Uimanager.OnfuwenButtondown", "fuwenbtn.onMyButtonDown",
        "myfuwen.PutOnFuWen Canvas/fuwenMemu/" + role + "fuwen/slot0/slot", "wait 1" };

    static myUser Saved() => JsonMapper.ToObject<myUser>(ObscuredPrefs.GetString("myuser", null));

    static int Runes => loadscence.loadMyFuWenList.Count;

    static int HunHuo => GameSetting.hunhuonum;

    [Fact]
    public void MakeDismantleEquipOnEachCharacterAndReadBack()
    {
        Start(1000);
        GameSetting.jiesuo_num = -1;
        string seen = Type(Rune.Prepend("Uimanager.OnMakefuwenButtondown").Append("screen").ToArray());
        Assert.Contains("Main Camera/fuwentext: 生命上限+10", seen);
        Assert.True(Runes == 1 && PlayerPrefs.HasKey("0fw") && GameSetting.hunhuonum < 1000);
        Assert.Equal(HunHuo, Saved().userhunhuonum);
        Assert.Equal("red", JsonMapper.ToObject<List<testfuwen>>(Saved().userFuWenList)[0].color);

        // dismantling a red rune refunds 100 and forgets its icon
        int before = GameSetting.hunhuonum;
        Type("myfuwen.OnFWShowClick", "myfuwen.OnDestoryFuWenMemuOpen", "myfuwen.destory", "wait 1");
        Assert.True(Runes == 0 && !PlayerPrefs.HasKey("0fw") && GameSetting.hunhuonum == before + 100);

        // one rune on each character: bairen, daokuang, xueji
        Type(Rune);
        seen = Type(Equip("bairen").Append("screen").ToArray());
        Assert.Contains("Canvas/fuwenMemu/bairenfuwen/slot0/des: 生命上限+10", seen);
        Type(Rune.Prepend("Uimanager.OnMakefuwenButtondown").Prepend("Uimanager.OnDaoKuangButtonDown").Concat(Equip("daokuang")).ToArray());
        Type(Rune.Prepend("Uimanager.OnMakefuwenButtondown").Prepend("Uimanager.OnXueJiButtonDown").Concat(Equip("xueji")).ToArray());
        Assert.Equal(new[] { "[1,-1,-1]", "[2,-1,-1]", "[3,-1,-1]" }, new[] { Saved().userbairenfw_num, Saved().userdaokuangfw_num, Saved().userxuejifw_num });
        Assert.Equal(new[] { 30f, 30f, 30f }, new[] { GameSetting.init_numPlayer1_MaxlifeValue, GameSetting.init_numPlayer2_MaxlifeValue, GameSetting.init_numPlayer3_MaxlifeValue });

        // removing xueji's rune takes its bonus off once; a run and back to the menu adds none twice
        Type("myfuwen.TakeDownFuWen Canvas/fuwenMemu/xuejifuwen/slot0", "wait 1");
        Assert.True(GameSetting.init_numPlayer3_MaxlifeValue == 20 && Saved().userxuejifw_num == "[-1,-1,-1]");
        Type("Uimanager.OpenPlayModleMenu", "Uimanager._OnStartButtondown", "wait 3", "GameManger._OnmemuButtonDown", "wait 5");
        Assert.Equal(new[] { 30f, 30f, 20f }, new[] { myfuwen.numPlayer1_MaxlifeValue, myfuwen.numPlayer2_MaxlifeValue, myfuwen.numPlayer3_MaxlifeValue });

        // the next start reads all back: runes with their icons, slots, stats, hunhuo
        int hunhuo = GameSetting.hunhuonum;
        Start();
        seen = Type("Uimanager.OnBaiRenButtonDown", "Uimanager.OnfuwenButtondown", "screen");
        Assert.Contains("Canvas/fuwenMemu/bairenfuwen/slot0/des: 生命上限+10", seen);
        Assert.True(Runes == 3 && GameSetting.hunhuonum == hunhuo && myfuwen._instance.showfuwen[0].GetComponent<Image>().sprite.texture.width == 128);
        Assert.Equal(new[] { 30f, 30f, 20f }, new[] { GameSetting.init_numPlayer1_MaxlifeValue, GameSetting.init_numPlayer2_MaxlifeValue, GameSetting.init_numPlayer3_MaxlifeValue });
    }

    [Fact]
    public void EmptyCanvasMakesNothingAndAFailedDrawingRefunds80PercentThenTheNextSucceeds()
    {
        Start(1000);
        Type("Uimanager.OnMakefuwenButtondown", "myfuwen.addFuwen", "wait 1");
        Assert.True(Runes == 0 && GameSetting.hunhuonum == 1000 && !Uimanager._instance.fuwenDefeatMemu.activeSelf);
        Type(Rune);
        Assert.Equal(1, Runes);

        // two zones only: the drawing fails, the pop-up shows, 80% of what it cost comes back
        string[] failed = Draw(1, 2);
        int before = GameSetting.hunhuonum;
        Type(failed.Take(failed.Length - 2).ToArray());
        int paid = before - GameSetting.hunhuonum;
        string seen = Type("myfuwen.addFuwen", "wait 1", "screen");
        Assert.Contains("Canvas/makeFuwenMemu/fuwenDefeatMemu/符文制作失败: 符文制作失败", seen);
        Assert.True(Runes == 1 && paid > 0 && GameSetting.hunhuonum == before - paid + (int)(paid * 0.8));
        // an even drawing made before the pop-up is closed is judged afresh: it makes its rune
        Type(Rune);
        Assert.Equal(2, Runes);
        Type(Rune.Prepend("Uimanager.CloseFuWenDefeatMemu").ToArray());
        Assert.Equal(3, Runes);
    }

    [Fact]
    public void RedrawRefundsNoMoreThanPaidAndTheCapStopsA28thRune()
    {
        Start(17);
        Type("Uimanager.OnMakefuwenButtondown", "MyPaint.setIsPaint 1", "touch 600 300", "touch 700 300", "wait 1", "release", "MyPaint.mChongHua");
        Assert.Equal(17, HunHuo);

        GameSetting.hunhuonum = 1000;
        loadscence.loadMyFuWenList.AddRange(Enumerable.Range(0, 27).Select(i => new testfuwen { number = i, des = "生命上限+2", color = "green" }));
        string seen = Type(Rune.Append("screen").ToArray());
        Assert.Contains("Canvas/makeFuwenMemu/manfuwenMemu/符文已满: 符文已满", seen);
        Assert.True(Runes == 27 && GameSetting.hunhuonum == 1000);
    }
}
