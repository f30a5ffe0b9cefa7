// Stand-in for Unity's runtime services (Time, Input, Application, Screen, PlayerPrefs, Resources,
// Debug, Handheld, QualitySettings and the enums the game reads). Not the real Unity engine:
// time is simulated, input is set by a host, PlayerPrefs live in the file named by STINKY_PREFS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        internal static void Reset() { timeScale = 1; deltaTime = 0; time = 0; realtimeSinceStartup = 0; }
        internal static void Advance()
        {
            deltaTime = Simulation.FrameTime * timeScale;
            time += deltaTime;
            // Grows by exactly one simulated frame per step rather than by wall-clock time, as
            // Unity's realtimeSinceStartup does.
            realtimeSinceStartup += Simulation.FrameTime;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Simulation.Log(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Simulation.Log("Warning: " + message); }
        public static void LogError(object message) { Simulation.Log("Error: " + message); }
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, OSXPlayer, WindowsPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        public static string loadedLevelName { get; internal set; }
        public static bool isWebPlayer { get { return false; } }
        public static void LoadLevel(string name) { Simulation.RequestLoad(name); }
        public static void Quit() { Simulation.QuitRequested = true; Simulation.Log("[quit]"); }
        /// <summary>
        /// Only records and logs the address and opens nothing, unlike Unity, which hands the URL
        /// to the system.
        /// </summary>
        public static void OpenURL(string url) { Simulation.OpenedUrls.Add(url); Simulation.Log("[url] " + url); }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values that a host may overwrite; Unity reports the real display size here,
        /// read-only.
        /// </summary>
        public static int width = 320;      // a portrait phone
        public static int height = 480;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class Handheld
    {
        public static void Vibrate() { Simulation.Log("[vibrate]"); }
    }

    public static class QualitySettings
    {
        public static int level = 3;
        public static void DecreaseLevel(bool applyExpensiveChanges) { if (level > 0) level--; }
    }

    public enum Space { World, Self }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None = 0, Escape = 27, Space = 32, Return = 13 }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public class Gyroscope
    {
        public bool enabled;
    }

    // Input whose state a host sets: axes and acceleration stay until changed; keys, buttons,
    // mouse clicks (which press Fire1 too, as in Unity's default input settings)
    // and touches last one frame.
    public static class Input
    {
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static readonly HashSet<string> s_Buttons = new HashSet<string>();
        static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
        static readonly List<Touch> s_Touches = new List<Touch>();
        static bool s_Mouse;

        public static Vector3 acceleration = new Vector3(0, 0, -1);
        public static readonly Gyroscope gyro = new Gyroscope();
        public static int touchCount { get { return s_Touches.Count; } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }
        public static float GetAxis(string axisName) { float v; return s_Axes.TryGetValue(axisName, out v) ? v : 0; }
        public static bool GetButton(string buttonName) { return s_Buttons.Contains(buttonName); }
        public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key); }
        /// <summary>
        /// Any button other than 0 always gives false in this stub; Unity reports right and middle
        /// clicks too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Mouse; }

        public static void SetAxis(string axisName, float value) { s_Axes[axisName] = value; }
        public static void PressButton(string buttonName) { s_Buttons.Add(buttonName); }
        public static void PressKey(KeyCode key) { s_Keys.Add(key); }
        public static void Click() { s_Mouse = true; s_Buttons.Add("Fire1"); }
        public static void AddTouch(Vector2 position, TouchPhase phase) { s_Touches.Add(new Touch { position = position, phase = phase }); }

        internal static void EndFrame() { s_Buttons.Clear(); s_Keys.Clear(); s_Touches.Clear(); s_Mouse = false; }
        internal static void Reset() { EndFrame(); s_Axes.Clear(); acceleration = new Vector3(0, 0, -1); }
    }

    // PlayerPrefs kept in a file (path from STINKY_PREFS), read at start and written on each change.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> s_Values = new Dictionary<string, string>();
        public static string Path { get { return Environment.GetEnvironmentVariable("STINKY_PREFS") ?? "stinky.prefs"; } }

        internal static void Load()
        {
            s_Values.Clear();
            if (!File.Exists(Path)) return;
            foreach (string line in File.ReadAllLines(Path))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) s_Values[line.Substring(0, tab)] = Regex.Replace(line.Substring(tab + 1), @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value);
            }
        }

        static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in s_Values)
                lines.Add(kv.Key + "\t" + kv.Value.Replace("\\", "\\\\").Replace("\n", "\\n"));
            File.WriteAllLines(Path, lines);
        }

        public static bool HasKey(string key) { return s_Values.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { int v; string s; return s_Values.TryGetValue(key, out s) && int.TryParse(s, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { s_Values[key] = value.ToString(); Save(); }
        public static string GetString(string key) { string s; return s_Values.TryGetValue(key, out s) ? s : ""; }
        public static void SetString(string key, string value) { s_Values[key] = value; Save(); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Simulation.LoadResource(path); }
        /// <summary>
        /// The type argument is ignored in this stub, whereas Unity returns only an asset of the
        /// given type.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) { return Simulation.LoadResource(path); }
    }

    public class WaitForSeconds
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
