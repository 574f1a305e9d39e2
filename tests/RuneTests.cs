// J11 (runes): drawing, making, dismantling and equipping runes in the menu, typed as a player would.
using System.Collections.Generic;
using System.Linq;
using LitJson;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class RuneTests : Play
{
    readonly ITestOutputHelper log;
    public RuneTests(ITestOutputHelper log) { this.log = log; }

    // a start as of a new process (the rune statics read back from the save cleared), up to the menu
    void Start()
    {
        loadscence.loadMyFuWenList = new List<testfuwen>();
        loadscence.loadMyFuWenNumberList = new List<string>();
        myfuwen.num = 0;
        myfuwen.isload = false;
        MyPaint.subhunhuonum = 0;
        Uimanager.selectfuwen = null;
        taskManager.mytaskList = taskManager.NewTaskList();
        myfuwen._instance?.InitDate();
        StartGame();
        Type("logo_script._logocomplte", "wait 5");
    }

    // one stroke over the trigger zones, the same time in each (an even drawing)
    static string[] Draw(params int[] zones)
    {
        var lines = new List<string> { "MyPaint.setIsPaint 1", "touch 600 300" };
        int x = 600;
        foreach (int zone in zones)
        {
            lines.Add("MyPaint.setMyTriggerenter0" + zone + " 1");
            lines.AddRange(Enumerable.Range(0, 3).Select(i => "touch " + (x += 40) + " " + (300 + 25 * (zone % 2))));
            lines.Add("wait 0.1");
            lines.Add("MyPaint.setMyTriggerenter0" + zone + " 0");
        }
        lines.AddRange(new[] { "release", "myfuwen.addFuwen", "wait 1" });
        return lines.ToArray();
    }

    static myUser Saved() => JsonMapper.ToObject<myUser>(ObscuredPrefs.GetString("myuser", null));

    void Show(string what) => log.WriteLine($"{what}: hunhuo {GameSetting.hunhuonum} sub {(int)MyPaint.subhunhuonum} runes {loadscence.loadMyFuWenList.Count} defeat {myfuwen._instance.isfuwendefeat} defeatMemu {Uimanager._instance.fuwenDefeatMemu.activeSelf} man {myfuwen._instance.manfuwenMemu.activeSelf} life {myfuwen.numPlayer1_MaxlifeValue} init {GameSetting.init_numPlayer1_MaxlifeValue} game {GameSetting.numPlayer1_MaxlifeValue} scene {UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex}");

    [Fact]
    public void Explore()
    {
        Start();
        GameSetting.hunhuonum = loadscence.myuser.userhunhuonum = 1000;
        Type("Uimanager.OnMakefuwenButtondown");
        Type(Draw(1, 2, 3, 4));
        Show("good");
        log.WriteLine(Type("myfuwen.OnFWShowClick", "Uimanager.OnfuwenButtondown", "fuwenbtn.onMyButtonDown", "myfuwen.PutOnFuWen Canvas/fuwenMemu/bairenfuwen/slot0/slot", "wait 1"));
        Show("equipped");
        log.WriteLine(Type("myfuwen.TakeDownFuWen Canvas/fuwenMemu/bairenfuwen/slot0", "wait 1", "screen"));
        Show("taken down");
        log.WriteLine(Type("myfuwen.TakeDownFuWen Canvas/fuwenMemu/bairenfuwen/slot0", "wait 1"));
        Show("taken down again");
        log.WriteLine(Type("fuwenbtn.onMyButtonDown", "myfuwen.PutOnFuWen Canvas/fuwenMemu/bairenfuwen/slot1/slot", "wait 1", "fuwenbtn.onMyButtonDown", "myfuwen.PutOnFuWen Canvas/fuwenMemu/bairenfuwen/slot2/slot", "wait 1", "screen"));
        Show("equipped twice?");
        while (loadscence.loadMyFuWenList.Count < 27)
        {
            loadscence.loadMyFuWenList.Add(new testfuwen { number = 100 + loadscence.loadMyFuWenList.Count, des = "生命上限+2", color = "green" });
        }
        Type("Uimanager.OnMakefuwenButtondown");
        Type(Draw(1, 2, 3, 4));
        Show("28th");
        Type("myfuwen.OnFWShowClick", "myfuwen.OnManFuWenClick");
        Type(Draw(1, 2, 3, 4));
        Show("29th");
    }
}
