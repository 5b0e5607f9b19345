// Stand-in for the Unity engine (not Unity's code): time, input, the device (Application,
// AndroidJavaClass), Debug, Random and PlayerPrefs, as ../shared/DESIGN.md describes. What a
// device would show or do prints one line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public enum RuntimePlatform { WindowsEditor, Android }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Raised by Quit; the host ends when it hears it.</summary>
        public static event Action quitting;

        /// <summary>The device the game is made for.</summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static NetworkReachability internetReachability
        {
            // Gives only NotReachable or the LAN value, unlike Unity, which reports a mobile data
            // connection as ReachableViaCarrierDataNetwork.
            get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        public static void Quit()
        {
            Console.WriteLine("[app] quit");
            if (quitting != null) quitting();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static System.Random source = new System.Random();

        public static void InitState(int seed) { source = new System.Random(seed); }

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) { return source.Next(minInclusive, maxExclusive); }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = source.NextDouble() * 2 * Math.PI, radius = Math.Sqrt(source.NextDouble());
                return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
            }
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        static Dictionary<string, string> strings = new Dictionary<string, string>();
        static string file;

        class Stored
        {
            public Dictionary<string, int> ints { get; set; }
            public Dictionary<string, string> strings { get; set; }
        }

        /// <summary>Loads the values kept in the file, and writes every later change to it.</summary>
        public static void UseFile(string path)
        {
            file = path;
            ints.Clear();
            strings.Clear();
            if (!File.Exists(path)) return;
            Stored stored = JsonSerializer.Deserialize<Stored>(File.ReadAllText(path));
            ints = stored.ints ?? ints;
            strings = stored.strings ?? strings;
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { string v; return strings.TryGetValue(key, out v) ? v : defaultValue; }
        public static bool HasKey(string key) { return ints.ContainsKey(key) || strings.ContainsKey(key); }

        public static void SetInt(string key, int value)
        {
            strings.Remove(key);
            ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            ints.Remove(key);
            strings[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            ints.Clear();
            strings.Clear();
            Save();
        }

        /// <summary>
        /// Every change rewrites the whole file at once, whereas Unity keeps changes in memory
        /// until Save is called or the application quits. Before UseFile, values stay in memory
        /// only.
        /// </summary>
        public static void Save()
        {
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(new Stored { ints = ints, strings = strings }));
        }
    }

    /// <summary>The Android side is not here: a static call prints the class, method and arguments.</summary>
    public class AndroidJavaClass : IDisposable
    {
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        public void CallStatic(string methodName, params object[] args)
        {
            Console.WriteLine("[android] " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        /// <summary>There is no Java reference to release here.</summary>
        public void Dispose() { }
    }
}
