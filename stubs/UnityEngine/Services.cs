// Stand-in for the Unity engine's static services: input, logging, application, scene loading,
// resources, saved preferences, quality, system and screen information, and the inspector
// attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Space, Return, Escape, UpArrow, DownArrow, RightArrow, LeftArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public enum ForceMode { Force, Impulse }

    public static class Input
    {
        /// <summary>
        /// GetKeyDown and GetKey read the same set here, so they always agree, whereas Unity's
        /// GetKeyDown is true only in the frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return EngineHost.keys.Contains(key); }

        public static bool GetKey(KeyCode key) { return EngineHost.keys.Contains(key); }

        public static bool GetKey(string name)
        {
            KeyCode key;
            switch (name)
            {
                case "up": key = KeyCode.UpArrow; break;
                case "down": key = KeyCode.DownArrow; break;
                case "left": key = KeyCode.LeftArrow; break;
                case "right": key = KeyCode.RightArrow; break;
                case "space": key = KeyCode.Space; break;
                default:
                    if (!Enum.TryParse(name, true, out key)) throw new ArgumentException("Input Key named: " + name + " is unknown");
                    break;
            }
            return GetKey(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }

        public static void LogError(object message) { Write("Error: " + message); }

        public static void LogWarning(object message) { Write("Warning: " + message); }

        /// <summary>
        /// Empty in this stub; Unity draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

        static void Write(string line)
        {
            EngineHost.Logged.Add(line);
            EngineHost.Output?.Invoke(line);
        }
    }

    public static class Application
    {
        public static string identifier { get { return "com.example.sampleapp"; } }

        public static int loadedLevel { get { return EngineHost.sceneIndex; } }

        public static void LoadLevel(int index) { EngineHost.RequestLoad(index); }

        /// <summary>
        /// Only logs the URL here, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Opening " + url); }

        /// <summary>
        /// Only logs here, and the program keeps running, unlike a Unity player build, which quits.
        /// </summary>
        public static void Quit() { Debug.Log("Application quit"); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return EngineHost.LoadResource(path); }
    }

    /// <summary>
    /// Saved in a per-user file, as Unity does, so a second run sees the first's saves. FilePath
    /// can point elsewhere, and DeleteAll starts clean.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "sampleapp", "playerprefs.txt");

        public static string FilePath
        {
            get { return path; }
            set { path = value; values = null; }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        int eq = line.LastIndexOf('=');
                        if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            int v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Each SetInt writes the file at once here, whereas Unity keeps changes in memory
            // until Save is called or the application quits.
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> kv in Values) lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(path, lines);
        }
    }

    public static class QualitySettings
    {
        static int level = 3;

        public static int GetQualityLevel() { return level; }

        public static void SetQualityLevel(int index) { level = index; }

        /// <summary>
        /// applyExpensiveChanges is ignored in this stub.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }

    public static class SystemInfo
    {
        public static int processorCount { get { return Environment.ProcessorCount; } }

        /// <summary>This machine's memory in megabytes.</summary>
        public static int systemMemorySize
        {
            get
            {
                foreach (string line in File.ReadAllLines("/proc/meminfo"))
                {
                    if (line.StartsWith("MemTotal:")) return (int)(long.Parse(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)[1]) / 1024);
                }
                return 0;
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values here, unlike Unity, which reports the actual window or display size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    public class MultilineAttribute : Attribute { }

    public class SerializeField : Attribute { }

    public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public class AsyncOperation { }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { EngineHost.RequestLoad(sceneName); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            EngineHost.RequestLoad(sceneName);
            return new AsyncOperation();
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = EngineHost.ActiveScene };
        }
    }
}
