// Stand-in for the Unity engine: the runtime services (Time, Application, Debug, PlayerPrefs,
// Input, KeyCode, Screen, GUI, GUIStyle, Network, Resources).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        internal static double timeValue;
        static float delta;
        static float unscaledDelta;
        static float scale = 1f;
        static int frames;

        /// <summary>
        /// Game time in seconds: the sum of the frames' deltaTime.
        /// </summary>
        public static float time { get { return (float)timeValue; } }

        public static float deltaTime { get { return delta; } }

        public static float unscaledDeltaTime { get { return unscaledDelta; } }

        public static int frameCount { get { return frames; } }

        /// <summary>
        /// Real seconds since the program started.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value; }
        }

        internal static double RealNow()
        {
            return clock.Elapsed.TotalSeconds;
        }

        internal static void Advance(double realSeconds)
        {
            frames++;
            unscaledDelta = (float)realSeconds;
            delta = (float)(realSeconds * scale);
            timeValue += delta;
        }

        internal static void ResetTime()
        {
            timeValue = 0;
            delta = 0f;
            unscaledDelta = 0f;
            scale = 1f;
            frames = 0;
        }
    }

    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Application
    {
        public delegate void LowMemoryCallback();
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static string data;
        static int frameRate = -1;

        /// <summary>
        /// The game's data folder: by default the full path of "Assets" in the current folder; the
        /// start sets it.
        /// </summary>
        public static string dataPath
        {
            get
            {
                if (data == null)
                {
                    data = Path.GetFullPath("Assets");
                }
                return data;
            }
            set
            {
                data = Path.GetFullPath(value).TrimEnd('/', '\\');
            }
        }

        public static string streamingAssetsPath
        {
            get { return dataPath + "/StreamingAssets"; }
        }

        /// <summary>
        /// Frames per second Host.Frame() keeps to when above 0.
        /// </summary>
        public static int targetFrameRate
        {
            get { return frameRate; }
            set { frameRate = value; }
        }

        public static void Quit()
        {
            Host.Quit();
        }
    }

    /// <summary>
    /// Log and LogFormat write to standard output, LogWarning and LogError to standard error
    /// (through Console.Out and Console.Error, so they can be redirected).
    /// </summary>
    public static class Debug
    {
        static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        public static void Log(object message)
        {
            Console.Out.WriteLine(Text(message));
        }

        public static void LogFormat(string format, params object[] args)
        {
            Console.Out.WriteLine(string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine(Text(message));
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(Text(message));
        }
    }

    /// <summary>
    /// Preferences kept in memory for the run (Host.Reset() clears them).
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Input
    {
        /// <summary>
        /// True during the frame after Host.ReleaseKey(key).
        /// </summary>
        public static bool GetKeyUp(KeyCode key)
        {
            return Host.IsKeyReleased(key);
        }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        Menu = 319,
        Mouse0 = 323,
        Mouse1 = 324
    }

    /// <summary>
    /// A fixed 1280x720 screen.
    /// </summary>
    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    /// <summary>
    /// Nothing is drawn: a label's text is written to standard output when the text shown at
    /// that position changes.
    /// </summary>
    public static class GUI
    {
        static readonly Dictionary<Rect, string> labels = new Dictionary<Rect, string>();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            string shown;
            if (labels.TryGetValue(position, out shown) && shown == text)
            {
                return;
            }
            labels[position] = text;
            Console.Out.WriteLine(text);
        }

        internal static void ResetLabels()
        {
            labels.Clear();
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
    }

    public struct NetworkPlayer
    {
        /// <summary>
        /// This machine's address: the loopback one.
        /// </summary>
        public string ipAddress
        {
            get { return "127.0.0.1"; }
        }
    }

    public static class Network
    {
        public static NetworkPlayer player
        {
            get { return new NetworkPlayer(); }
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Does nothing: assets read from bundle folders hold no engine memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
        }
    }
}
