/*
 * Stand-in for the rest of the Unity engine that the game's scripts call (not Unity's code):
 * PlayerPrefs in a file, sound, animation, the immediate-mode GUI, the screen, the log, editor
 * attributes, the UI components, scene loading, and one type each for UnityEngine.Audio and
 * UnityEngine.Serialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Saved integers, kept in a file so they survive a restart. The file is named by the
    /// environment variable PLAYERPREFS_FILE, or else lies in the user's config folder.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values()
        {
            string p = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
            if (string.IsNullOrEmpty(p))
                p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "war-game", "playerprefs.txt");
            if (p != path)
            {
                path = p;
                values = File.Exists(p)
                    ? File.ReadAllLines(p).Select(l => l.Split('\t')).ToDictionary(f => f[0], f => int.Parse(f[1]))
                    : new Dictionary<string, int>();
            }
            return values;
        }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values().TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            if (Values().TryGetValue(key, out int old) && old == value) return;
            values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, values.Select(kv => kv.Key + "\t" + kv.Value));
        }
    }

    public class AudioClip : Object { }

    /// <summary>Play counts the clip on the speakers (Engine.Played).</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop;

        public void Play()
        {
            Engine.Played.TryGetValue(clip.name, out int n);
            Engine.Played[clip.name] = n + 1;
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyleState { public Color textColor; }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>Draws on the screen stand-in: each call adds a line to Engine.Labels.</summary>
    public static class GUI
    {
        public static Color color = new Color(1f, 1f, 1f, 1f);
        public static void Label(Rect position, string text, GUIStyle style) => Engine.Labels.Add(text);
        public static void DrawTexture(Rect position, Texture image) => Engine.Labels.Add($"[{image?.name} at alpha {color.a:0.00}]");
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    /// <summary>Editor drawing: nothing to do outside the editor.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text = ""; }

    public class Slider : MonoBehaviour
    {
        float v;
        /// <summary>Kept within 0 to 1.</summary>
        public float value { get => v; set => v = Math.Clamp(value, 0f, 1f); }
    }

    public class Button : MonoBehaviour { }
    public class Image : MonoBehaviour { }
    public class RawImage : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene the host registered under this index replaces this one at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
