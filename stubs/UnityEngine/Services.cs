/*
 * Stand-in for the Unity engine (not the engine): input, saved preferences, resources, output,
 * sound, sprites and the animator. Sound and pictures are blank: a clip or sprite is a name, and
 * playing a clip writes "sound: NAME" on standard output.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<string> pressed = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition;

        public static bool GetButton(string buttonName) => pressed.Contains(buttonName) || GetAxis(buttonName) != 0;

        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key.ToString());

        public static bool GetMouseButtonDown(int button) => button == 0 && pressed.Contains("Mouse0");

        /// <summary>
        /// For the host: a key or button down for one frame.
        /// </summary>
        public static void Press(string name)
        {
            pressed.Add(name);
        }

        /// <summary>
        /// For the host: an axis held at a value until set back to 0.
        /// </summary>
        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        /// <summary>
        /// For the host: a tap at a point, mouse button 0 and Fire1 down for one frame.
        /// </summary>
        public static void Tap(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            pressed.Add("Mouse0");
            pressed.Add("Fire1");
        }

        internal static void EndFrame()
        {
            pressed.Clear();
        }
    }

    /// <summary>
    /// Kept in a text file, one Key=Value a line, named by the environment variable PLAYERPREFS or
    /// else playerprefs.txt in the working folder; read when first used, written by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        static SortedDictionary<string, string> values;

        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS");
                return string.IsNullOrEmpty(path) ? "playerprefs.txt" : path;
            }
        }

        /// <summary>
        /// For the host: every saved value; reading the file again after Reload.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> All => Values;

        public static void Reload()
        {
            values = null;
        }

        static SortedDictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new SortedDictionary<string, string>(StringComparer.Ordinal);
                if (File.Exists(FilePath))
                {
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int split = line.IndexOf('=');
                        if (split > 0) values[line.Substring(0, split)] = line.Substring(split + 1);
                    }
                }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key) => Values.TryGetValue(key, out string s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;

        public static float GetFloat(string key) => Values.TryGetValue(key, out string s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f;

        public static string GetString(string key) => Values.TryGetValue(key, out string s) ? s : "";

        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static void SetFloat(string key, float value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static void SetString(string key, string value) => Values[key] = value;

        public static void DeleteAll() => Values.Clear();

        public static void Save() => File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "=" + pair.Value));
    }

    /// <summary>
    /// Prefabs that the host registered under a path; they live outside the scene.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static void Register(string path, GameObject prefab)
        {
            Engine.Detach(prefab);
            prefabs[path] = prefab;
        }

        public static T Load<T>(string path) where T : Object
        {
            return prefabs.TryGetValue(path, out GameObject prefab) ? prefab as T ?? prefab.GetComponent<T>() : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("sound: " + (clip == null ? "none" : clip.name));
        }
    }

    public class Sprite : Object
    {
        public Vector2 size;

        public Sprite(string name, Vector2 size)
        {
            this.name = name;
            this.size = size;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;

        /// <summary>
        /// A box at the object's position of its sprite's size.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, sprite == null ? Vector3.zero : (Vector3)sprite.size);
    }

    /// <summary>
    /// Keeps the values that the scripts set; nothing is animated.
    /// </summary>
    public class Animator : Component
    {
        readonly SortedDictionary<string, int> integers = new SortedDictionary<string, int>();
        readonly SortedSet<string> triggers = new SortedSet<string>();

        public void SetInteger(string name, int value) => integers[name] = value;

        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;

        public void SetTrigger(string name) => triggers.Add(name);

        public override string ToString()
        {
            return string.Join(" ", integers.Select(pair => pair.Key + "=" + pair.Value).Concat(triggers.Select(t => "trigger=" + t)));
        }
    }
}
