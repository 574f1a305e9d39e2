// Drives the game as Unity would: the scene table, the start at scene 0 and the typed lines.
// The tests use the same class, so they drive the game exactly as the host does.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Game
{
    public static void Start(string dataFolder)
    {
        Directory.CreateDirectory(dataFolder);
        UnityHost.Reset(dataFolder);
        StandIn.Servers.Reset(dataFolder);
        Scenes.Register();
        UnityHost.LoadScene(0);
        UnityHost.Frame();
    }

    // A player's touches come at least a tenth of a second apart in real time; the game's save throttle
    // (loadscence.mSaveUser) counts real time while its delayed save counts game time.
    const int MinimumLineMilliseconds = 100;
    static readonly Stopwatch sinceLastLine = Stopwatch.StartNew();

    /// <summary>Carries out one typed line; false on `quit`.</summary>
    public static bool Do(string line, TextWriter output)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        string arg = words.Length > 1 ? words[1].Trim() : null;
        if (words[0] != "wait" && words[0] != "screen")
        {
            int rest = MinimumLineMilliseconds - (int)sinceLastLine.ElapsedMilliseconds;
            if (rest > 0)
            {
                Thread.Sleep(rest);
            }
            sinceLastLine.Restart();
        }
        try
        {
            switch (words[0])
            {
                case "quit":
                    return false;
                case "wait":
                    UnityHost.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                    return true;
                case "key":
                    UnityHost.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                    break;
                case "touch":
                    string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    UnityHost.Touch(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
                    break;
                case "toggle":
                    Find(arg).GetComponent<UnityEngine.UI.Toggle>().isOn = true;
                    break;
                case "set":
                    string[] pair = arg.Split(' ', 2);
                    int at = pair[0].LastIndexOf('.');
                    FieldInfo field = FindType(pair[0].Substring(0, at)).GetField(pair[0].Substring(at + 1), BindingFlags.Public | BindingFlags.Static);
                    field.SetValue(null, Convert(pair[1], field.FieldType));
                    break;
                case "click":
                    Find(arg).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                    break;
                case "type":
                    int end = arg.IndexOf(' ');
                    Find(arg.Substring(0, end)).GetComponent<UnityEngine.UI.InputField>().text = arg.Substring(end + 1);
                    break;
                case "scroll":
                    int cut = arg.LastIndexOf(' ');
                    Find(arg.Substring(0, cut)).GetComponent<UnityEngine.UI.Scrollbar>().value = float.Parse(arg.Substring(cut + 1), CultureInfo.InvariantCulture);
                    break;
                case "release":
                    UnityHost.Release();
                    break;
                case "screen":
                    foreach (string text in UnityHost.ScreenTexts().Concat(RunView()))
                    {
                        output.WriteLine(text);
                    }
                    return true;
                default:
                    Call(words[0], arg);
                    break;
            }
        }
        catch (Exception e)
        {
            output.WriteLine("error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e));
        }
        UnityHost.Frame();
        sinceLastLine.Restart(); // counted from the end of a touch, after the saves it made
        return true;
    }

    /// <summary>`Component.Method [argument]`: what a wired button, toggle or animation event calls.</summary>
    static void Call(string target, string arg)
    {
        int dot = target.LastIndexOf('.');
        // `Component[N].Method`: the N-th active one, counted from 1 in `screen` order
        string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
        int open = typeName.IndexOf('['), row = 0;
        if (open > 0)
        {
            row = int.Parse(typeName.Substring(open + 1, typeName.Length - open - 2)) - 1;
            typeName = typeName.Substring(0, open);
        }
        Type type = FindType(typeName);
        MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .Where(m => m.Name == methodName)
            .OrderBy(m => Math.Abs(m.GetParameters().Length - (arg == null ? 0 : 1)))
            .FirstOrDefault() ?? throw new ArgumentException("no public method " + target);
        object instance = null;
        if (!method.IsStatic)
        {
            instance = UnityHost.FindActive(type.Name, row) ?? throw new ArgumentException("no active " + target.Substring(0, dot));
        }
        object[] args = arg == null ? null : new[] { Convert(arg, method.GetParameters()[0].ParameterType) };
        method.Invoke(instance, args);
    }

    /// <summary>The active object at that path in the scene, what the player's finger can reach (`screen`'s paths).</summary>
    static GameObject Find(string path) =>
        UnityHost.ActivePaths().FirstOrDefault(o => o.path == path).go ?? throw new ArgumentException("no active object " + path);

    /// <summary>In a run or a boss fight (scenes 3-8), what the camera would show beside the texts: what the next
    /// floors hold, in order, by the game's tags; an open first-time pop-up; HenNian carrying the player.</summary>
    static IEnumerable<string> RunView()
    {
        GameManger run = GameManger._instance;
        if (SceneManager.GetActiveScene().buildIndex < 3 || run == null)
        {
            yield break;
        }
        yield return "floors: " + string.Join(" ", floorcreat.enmylist.Select(o => o.tag));
        foreach (GameObject popUp in new[] { run.frist_juanzhouMemu, run.frist_xuepingMemu, run.frist_wudiMemu, run.frist_flyMemu })
        {
            if (popUp.activeInHierarchy)
            {
                yield return "pop-up: " + popUp.name;
            }
        }
        if (BossManager._instance != null && BossManager._instance.isHenNianBoss && playercontrol._instance.transform.parent == BossManager._instance.HenNianStartPos.transform)
        {
            yield return "ride: HenNian";
        }
    }

    static Type FindType(string name) =>
        typeof(loadscence).Assembly.GetTypes().FirstOrDefault(t => t.Name == name || t.FullName == name)
        ?? throw new ArgumentException("no class " + name);

    static object Convert(string arg, Type type)
    {
        if (type == typeof(string))
        {
            return arg;
        }
        if (type == typeof(bool))
        {
            return arg == "1" || arg.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
        if (type == typeof(GameObject))
        {
            return Find(arg);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            return Find(arg).GetComponents<Component>().First(type.IsInstanceOfType);
        }
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }
}
