// Stand-in for UnityEngine's SceneManager, Scene and Application (Unity engine, not rebuilt): scenes built from the host's table, sync and async loads.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform { Android = 11 }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = Path.Combine(Path.GetTempPath(), "hmninja-data");
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int targetFrameRate { get; set; } = -1;
        // ONLY tests take the network away: every web request then fails (StandIn.Servers)
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        internal static bool quitRequested;

        // ends nothing: the request is recorded
        public static void Quit()
        {
            quitRequested = true;
            Debug.Log("Application.Quit requested");
        }

        public static AsyncOperation LoadLevelAsync(int index) => SceneManager.LoadSceneAsync(index);
    }

    // the host's scene table and the loads waiting for their frame
    internal static class Scenes
    {
        internal sealed class Entry
        {
            public int index;
            public string name;
            public Action build;
        }

        sealed class Pending
        {
            public Entry scene;
            public AsyncOperation op;
            public int frame;
        }

        internal static readonly Dictionary<int, Entry> table = new Dictionary<int, Entry>();
        static readonly List<Pending> pending = new List<Pending>();
        internal static Entry active;

        internal static Entry Lookup(int index)
        {
            if (table.TryGetValue(index, out var e)) return e;
            Debug.LogError("Scene with build index " + index + " couldn't be loaded: it is not in the scene table");
            return null;
        }

        internal static void LoadNow(Entry e)
        {
            active = e;
            Engine.LoadScene(e.build);
        }

        internal static AsyncOperation Request(Entry e, bool async)
        {
            var op = new AsyncOperation();
            if (e != null) pending.Add(new Pending { scene = e, op = async ? op : null, frame = Time.frameCount });
            return op;
        }

        // at the start of a frame: a load requested in an earlier frame is done (async: once activation is allowed)
        internal static void Tick()
        {
            while (pending.Count > 0 && pending[0].frame < Time.frameCount)
            {
                var p = pending[0];
                if (p.op != null && !p.op.allowSceneActivation) return;
                pending.RemoveAt(0);
                LoadNow(p.scene);
                p.op?.Complete();
            }
        }

        internal static void Reset()
        {
            table.Clear();
            pending.Clear();
            active = null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() =>
            Scenes.active == null ? new Scene { buildIndex = -1, name = "" } : new Scene { buildIndex = Scenes.active.index, name = Scenes.active.name };

        // the load happens at the start of the next frame, as in Unity
        public static void LoadScene(int sceneBuildIndex) => Scenes.Request(Scenes.Lookup(sceneBuildIndex), false);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Scenes.Request(Scenes.Lookup(sceneBuildIndex), true);
    }
}
