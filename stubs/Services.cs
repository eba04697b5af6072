// Stand-in for the Unity engine's services and built-in components (UnityEngine): PlayerPrefs kept in
// a file, Debug, Application, WWW, LayerMask, sound, animator, sprites, camera, 2D bodies and
// colliders, and a device stand-in for Android's Java bridge. No sound is heard, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
    /// <summary>
    /// Saved data, kept in the file that the environment variable PLAYERPREFS_FILE names
    /// (playerprefs.txt in the working folder when it is not set). Missing keys read 0.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

        internal static void Forget() { values = null; }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int split = line.IndexOf('=');
                        if (split > 0) values[line.Substring(0, split)] = line.Substring(split + 1);
                    }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        static string Get(string key, char type)
        {
            return Values.TryGetValue(key, out string value) && value[0] == type ? value.Substring(2) : "0";
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return int.Parse(Get(key, 'i'), CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return float.Parse(Get(key, 'f'), CultureInfo.InvariantCulture); }
        public static void SetInt(string key, int value) { Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, "f:" + value.ToString("R", CultureInfo.InvariantCulture)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void Quit() { Engine.Quit(); }
        // There is no browser: the address is printed.
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    public class WWW
    {
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ground", "Player", "Enemy", "Bullets", "Inactive" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f, volume = 1f;
        public bool isPlaying;
        bool paused;
        public void Play() { isPlaying = true; paused = false; }
        public void Pause() { if (isPlaying) { isPlaying = false; paused = true; } }
        public void UnPause() { if (paused) { isPlaying = true; paused = false; } }
        public void Stop() { isPlaying = false; paused = false; }
    }

    /// <summary>Remembers its parameters so that a run can read them; it plays no animation.</summary>
    public class Animator : Behaviour
    {
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public List<string> triggers = new List<string>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Engine.Find<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }
    public class Collision2D
    {
        public GameObject gameObject;
        public Collider2D collider;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;
    }

    /// <summary>
    /// Device stand-in for Android's Java bridge. It answers only the members the game asks for: the
    /// activity's UI mode service and its current mode type, which the environment variable
    /// ANDROID_UI_MODE_TYPE sets (4 is a television; 1, a phone, when it is not set).
    /// </summary>
    public class AndroidJavaObject
    {
        protected readonly string javaName;
        public AndroidJavaObject(string javaName) { this.javaName = javaName; }

        public T GetStatic<T>(string field) { return (T)Answer(javaName + "." + field); }
        public T Call<T>(string method, params object[] args)
        {
            string argument = args.Length > 0 && args[0] is AndroidJavaObject o ? o.javaName : "";
            return (T)Answer(javaName + "." + method + "(" + argument + ")");
        }

        static object Answer(string member)
        {
            switch (member)
            {
                case "com.unity3d.player.UnityPlayer.currentActivity": return new AndroidJavaObject("activity");
                case "android.content.Context.UI_MODE_SERVICE": return new AndroidJavaObject("uimode");
                case "activity.getSystemService(uimode)": return new AndroidJavaObject("UiModeManager");
                case "UiModeManager.getCurrentModeType()":
                    return int.Parse(Environment.GetEnvironmentVariable("ANDROID_UI_MODE_TYPE") ?? "1", CultureInfo.InvariantCulture);
                case "android.content.res.Configuration.UI_MODE_TYPE_TELEVISION": return 4;
            }
            throw new InvalidOperationException("No such Java member: " + member);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
