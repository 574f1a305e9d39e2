// J3 (play a run), J4 (lose, settle, save), J6 (pause, restart, menu), J7 (first-time pop-ups, rate prompt).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Xunit.Abstractions;

public class RunTests : Play
{
    readonly ITestOutputHelper log;
    public RunTests(ITestOutputHelper log) { this.log = log; }

    static int Scene => SceneManager.GetActiveScene().buildIndex;

    // the key the next floor asks for, as the player sees it: a gap (kongdi) is jumped, the rest attacked
    static string Key() => floorcreat.enmylist.Count > 0 && floorcreat.enmylist[0].tag == "kongdi" ? "key X" : "key Z";

    [Fact]
    public void Explore()
    {
        loadscence.isLogin = false;
        GameSetting.hunhuonum = 0;
        taskManager.mytaskList = taskManager.NewTaskList();
        StartGame();
        Type("logo_script._logocomplte", "wait 5", "Uimanager.OpenPlayModleMenu", "Uimanager.OnSelectTogole", "Uimanager._OnStartButtondown", "wait 3");
        for (int i = 0; i < 200 && !GameManger.GameOver; i++)
        {
            string k = Key();
            string tag = floorcreat.enmylist.Count > 0 ? floorcreat.enmylist[0].tag : "-";
            Type(k, "wait 0.2");
            log.WriteLine(i + " " + tag + " " + k + " fly=" + playercontrol._instance.isfly + " lvl=" + GameManger._instance.level_num + " score=" + (int)playercontrol.score + " life=" + GameManger.num_lifetime + " hh=" + GameManger._instance.shoujihunhuonum + " pos=" + playercontrol._instance.transform.position + " ts=" + Time.timeScale);
            while (playercontrol._instance.isfly) { Type("wait 0.5"); log.WriteLine(" fly pos=" + playercontrol._instance.transform.position + " hh=" + GameManger._instance.shoujihunhuonum); }
        }
        log.WriteLine(Type("screen"));
    }
}
