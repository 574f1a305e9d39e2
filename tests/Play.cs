// Test helper: each test starts the game as the host does, in its own persistent-data folder, and types lines.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "hmninja-" + Guid.NewGuid().ToString("N"));
    protected readonly StringWriter Output = new StringWriter();

    protected static int Scene => SceneManager.GetActiveScene().buildIndex;

    // a start of the program; the run's floor lists are empty in a fresh process, whatever an earlier test left there
    protected void StartGame()
    {
        floorcreat.floorlist.Clear();
        floorcreat.enmylist.Clear();
        floorcreat.movelist.Clear();
        floorcreat.num_floor = 0;
        Game.Start(Data);
    }

    /// <summary>Types the lines, as at the host's prompt; returns what they printed.</summary>
    protected string Type(params string[] lines)
    {
        var output = new StringWriter();
        foreach (string line in lines)
        {
            Game.Do(line, output);
        }
        Output.Write(output);
        return output.ToString();
    }

    public void Dispose()
    {
        UnityHost.Reset(Data);
        Directory.Delete(Data, true);
    }
}
