// Stand-in for the Unity engine (UnityEngine): time, PlayerPrefs, input, screen, application, resources
// and the social platform; and UnityEngine.UI's Text, Image and Button. Device services (links, quit,
// the social UI) only print what a device would do.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.time;
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(System.StringComparer.Ordinal);
        internal static string file;

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        /// <summary>
        /// Every changed value is written to the file at once in this stub, while Unity keeps
        /// changes in memory until PlayerPrefs.Save or a normal quit.
        /// </summary>
        static void Set(string key, object value)
        {
            bool same = values.TryGetValue(key, out object old) && old.Equals(value);
            values[key] = value;
            if (file == null || same) return;
            var lines = new List<string>();
            foreach (var kv in values)
                lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t" + System.Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture));
            File.WriteAllLines(file, lines);
        }

        internal static void Load(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] p = line.Split('\t');
                if (p.Length == 3)
                    values[p[0]] = p[1] == "int" ? int.Parse(p[2]) : (object)float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }

    public enum KeyCode { Space, Escape }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.mousePosition;
        /// <summary>
        /// Only button 0 is ever reported in this stub; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && Engine.mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 in this stub, whereas Unity reports the actual screen or window
        /// size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index) => Engine.pendingLoad = index;
        public static void OpenURL(string url) => Engine.Print("[device] would open the link " + url);

        public static void Quit()
        {
            Engine.Print("[device] the application would quit");
            Engine.quitRequested = true;
        }
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.assets.TryGetValue(path, out Object o) ? o : null;
    }

    public static class Social
    {
        public static void ShowAchievementsUI() => Engine.Print("[device] would show the achievements");
        public static void ShowLeaderboardUI() => Engine.Print("[device] would show the leaderboards");
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        float fill = 1;
        public Color color = new Color(1, 1, 1);
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    // Only `using`ed by the scripts; this type only makes the namespace exist.
    internal static class Placeholder { }
}
