// Stand-in for the Unity player itself (Unity engine, not rebuilt): the driver the host and the tests use to fill the scene table, run frames and feed input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class UnityHost
    {
        public const float FrameStep = 1f / 60f;

        public static event Action FrameStarted;
        public static event Action Resetting;

        internal static void RaiseFrameStarted() => FrameStarted?.Invoke();

        // build() creates the scene's root objects
        public static void RegisterScene(int buildIndex, string name, Action build) =>
            Scenes.table[buildIndex] = new Scenes.Entry { index = buildIndex, name = name, build = build };

        // everything back to a fresh start; PlayerPrefs read again from that folder
        public static void Reset(string persistentDataPath)
        {
            Resetting?.Invoke();
            Engine.Clear();
            Scenes.Reset();
            Time.Reset();
            Input.Reset();
            Random.Reset();
            Screen.Reset();
            QualitySettings.Reset();
            Application.quitRequested = false;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.persistentDataPath = persistentDataPath;
            PlayerPrefs.Load();
            Debug.unityLogger.logEnabled = true;
        }

        // loads at once (the host calls it between frames); the game's own SceneManager.LoadScene waits for the next frame
        public static void LoadScene(int buildIndex)
        {
            var e = Scenes.Lookup(buildIndex);
            if (e != null) Scenes.LoadNow(e);
        }

        public static void Frame() => Engine.Frame();

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameStep - 0.001f);
            for (int i = 0; i < frames; i++) Engine.Frame();
        }

        public static void KeyDown(KeyCode key) => Input.PressKey(key);
        public static void Touch(float x, float y) => Input.Touch(x, y);
        public static void Release() => Input.Release();

        // "path/of/object: text" for every active, enabled Text and InputField with a text, in hierarchy order
        public static List<string> ScreenTexts()
        {
            var lines = new List<string>();
            foreach (var (go, path) in ActivePaths())
                foreach (var c in go.components)
                {
                    string text = c is UI.Text t && t.enabled ? t.text : c is UI.InputField f && f.enabled ? f.text : null;
                    if (!string.IsNullOrEmpty(text)) lines.Add(path + ": " + text);
                }
            return lines;
        }

        // every active object with its path, in hierarchy order; from the second active sibling of the same name
        // on, the name carries its place among them ("Content/weaponItem[2]")
        public static List<(GameObject go, string path)> ActivePaths()
        {
            var all = new List<(GameObject, string)>();
            var paths = new Dictionary<GameObject, string>();
            var seen = new Dictionary<string, int>();
            foreach (var root in Engine.Roots())
                foreach (var go in Engine.Walk(root, true))
                {
                    string path = (go.transform.parentT == null ? "" : paths[go.transform.parentT.owner] + "/") + go.name;
                    seen.TryGetValue(path, out int earlier);
                    seen[path] = earlier + 1;
                    paths[go] = earlier == 0 ? path : path + "[" + (earlier + 1) + "]";
                    all.Add((go, paths[go]));
                }
            return all;
        }

        // the index-th (from 0) active, enabled component of that class, in hierarchy order
        public static Component FindActive(string typeName, int index)
        {
            foreach (var (go, _) in ActivePaths())
                foreach (var c in go.components)
                    if (c.GetType().Name == typeName && !c.destroyed && (!(c is Behaviour b) || b.enabled) && index-- == 0) return c;
            return null;
        }

        public static IEnumerable<GameObject> AllObjects() => Engine.objects.FindAll(go => !go.destroyed);
    }
}
