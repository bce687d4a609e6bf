// Stand-in for the Unity engine (not rebuilt): time, input, application, logging, screen, quality,
// player prefs and the yield instructions that the game's scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime, time;
        public static int frameCount;
    }

    public static class Input
    {
        /// <summary>The accelerometer; the host's tilt command sets it.</summary>
        public static Vector3 acceleration;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 here, where Unity reports the real screen or window size.
        /// </summary>
        public static int width = 1280, height = 720;
    }

    public static class QualitySettings
    {
        public static int level = 2;
        /// <summary>
        /// Only stores the index; applyExpensiveChanges is ignored.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.LoadScene(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadScene(name); }
        /// <summary>
        /// Logs the address where Unity would open it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Out.WriteLine(message); }
        public static void LogError(object message) { Engine.Out.WriteLine("Error: " + message); }
        public static void LogException(Exception e)
        {
            string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Engine.Out.WriteLine(e.GetType().Name + ": " + e.Message + " " + at);
        }
    }

    /// <summary>Kept in a dictionary; the host reads it from a file at start and writes it at quit.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
        /// <summary>
        /// Unity writes the prefs to storage here. This stub does nothing, and the file is written
        /// only by Write.
        /// </summary>
        public static void Save() { }

        /// <summary>One line a key: name, tab, type letter (i or f), tab, value.</summary>
        public static void Load(string path)
        {
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] part = line.Split('\t');
                if (part.Length < 3) continue;
                if (part[1] == "i") values[part[0]] = int.Parse(part[2], CultureInfo.InvariantCulture);
                else values[part[0]] = float.Parse(part[2], CultureInfo.InvariantCulture);
            }
        }
        public static void Write(string path)
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
            {
                string type = pair.Value is int ? "i" : "f";
                lines.Add(pair.Key + "\t" + type + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(path, lines);
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get { return progress >= 1; } }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal string name;
        internal object wait;
        internal float until;
        internal int frame;
    }

    public enum HideFlags { None = 0, HideAndDontSave = 61 }
    public enum TextureFormat { RGB24 = 3 }

    public class HideInInspector : Attribute { }
    public class SerializeField : Attribute { }
    public class ExecuteInEditMode : Attribute { }
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// Unity's RangeAttribute keeps min and max as fields; this one drops them.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }
}
