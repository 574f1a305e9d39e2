// Test helper: each test starts the game as the host does, in its own persistent-data folder, and types lines.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "hmninja-" + Guid.NewGuid().ToString("N"));

    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    // a start of the program; the run's floor lists are empty and the runes' bonuses unread in a fresh process,
    // whatever an earlier test left there
    protected void StartGame()
    {
        floorcreat.floorlist.Clear();
        floorcreat.enmylist.Clear();
        floorcreat.movelist.Clear();
        floorcreat.num_floor = 0;
        loadscence.loadMyFuWenList = new List<testfuwen>();
        loadscence.loadMyFuWenNumberList = new List<string>();
        myfuwen.num = 0;
        myfuwen.isload = false;
        myfuwen._instance?.InitDate();
        Game.Start(Data);
    }

    // the key the next floor asks for, as the player sees it: a gap (kongdi) is jumped, the rest attacked
    protected static string Key() => floorcreat.enmylist.Count > 0 && floorcreat.enmylist[0].tag == "kongdi" ? "key X" : "key Z";

    /// <summary>Types the lines, as at the host's prompt; returns what they printed (a handler that throws fails the test).</summary>
    protected string Type(params string[] lines)
    {
        var output = new StringWriter();
        foreach (string line in lines)
        {
            Game.Do(line, output);
        }
        Assert.DoesNotContain("error: ", output.ToString());
        return output.ToString();
    }

    public void Dispose()
    {
        UnityHost.Reset(Data);
        Directory.Delete(Data, true);
    }
}
