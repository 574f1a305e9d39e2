// Stand-in for UnityEngine's Time, Input, KeyCode, Random, Screen, Resolution, SystemInfo, QualitySettings, RenderSettings, Resources.UnloadUnusedAssets and Debug (Unity engine, not rebuilt).
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float fixedDeltaTime => UnityHost.FrameStep;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = UnityHost.FrameStep;
            deltaTime = UnityHost.FrameStep * timeScale;
            time += deltaTime;
            unscaledTime += unscaledDeltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = time = unscaledTime = 0f;
            frameCount = 0;
        }
    }

    public enum KeyCode { Escape = 27, X = 120, Z = 122 }

    public static class Input
    {
        static readonly System.Collections.Generic.List<KeyCode> pending = new System.Collections.Generic.List<KeyCode>();
        static readonly System.Collections.Generic.List<KeyCode> down = new System.Collections.Generic.List<KeyCode>();
        static readonly System.Collections.Generic.List<KeyCode> up = new System.Collections.Generic.List<KeyCode>();
        static bool held, pendingPress, pendingRelease, pressedNow, releasedNow;

        public static Vector3 mousePosition { get; private set; }
        public static Vector3 acceleration => Vector3.zero;

        public static bool GetKey(KeyCode key) => down.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && pressedNow;
        public static bool GetMouseButtonUp(int button) => button == 0 && releasedNow;

        internal static void PressKey(KeyCode key) => pending.Add(key);

        internal static void Touch(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0f);
            if (!held || pendingRelease) pendingPress = true;
        }

        internal static void Release() => pendingRelease = true;

        // a key pressed is down for one frame and up the frame after; a touch is down, then held until released
        internal static void BeginFrame()
        {
            up.Clear();
            up.AddRange(down);
            down.Clear();
            down.AddRange(pending);
            pending.Clear();
            pressedNow = releasedNow = false;
            if (pendingPress && !held) { held = true; pressedNow = true; pendingPress = false; }
            else if (pendingRelease && held) { held = false; releasedNow = true; pendingRelease = false; }
            else pendingPress = pendingRelease = false;
        }

        internal static void Reset()
        {
            pending.Clear(); down.Clear(); up.Clear();
            held = pendingPress = pendingRelease = pressedNow = releasedNow = false;
            mousePosition = Vector3.zero;
        }
    }

    // seeded, so that runs repeat exactly; UnityHost.Reset seeds it again
    public static class Random
    {
        static System.Random rng = new System.Random(1);
        internal static void Reset() => rng = new System.Random(1);
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080 };

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
        }

        internal static void Reset() { width = 1920; height = 1080; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => "standin-device-0001";
    }

    public static class QualitySettings
    {
        static int level = 2;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => level = index;
        internal static void Reset() => level = 2;
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f);
        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f);
        public static bool fog { get; set; }
    }

    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }

    public class Logger
    {
        public bool logEnabled { get; set; } = true;
    }

    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();

        static void Write(string prefix, object message)
        {
            if (unityLogger.logEnabled) Console.WriteLine(prefix + (message ?? "Null"));
        }

        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
    }
}
