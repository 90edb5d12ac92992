/*
 * Stand-in for the Unity engine (not Unity's code): Time (frames of 1/60 s, scaled by timeScale),
 * Input fed by the host for one frame, Screen (1920 x 1080), Camera, Application and
 * SceneManager (scene loads at the end of the frame through the host's builders; OpenURL prints
 * the address), PlayerPrefs kept in playerprefs.txt in the working directory, Resources.Load from
 * Resources/<path>.xml beside the program, Debug.Log printed, and the blank art and sound
 * placeholders: Sprite, renderers (OnBecameInvisible against the main camera's view), ParticleSystem,
 * AudioClip and AudioSource (Play prints which clip played).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public const float FrameLength = 1f / 60f;
        static float scale = 1f;

        public static float timeScale { get { return scale; } set { scale = Math.Max(0f, value); } }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get { return FrameLength; } }
        /// <summary>
        /// Fixed at 0.02 and read-only here, whereas Unity lets fixedDeltaTime be set.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            // Every frame lasts exactly 1/60 s before scaling; in Unity deltaTime varies with the
            // real frame time.
            deltaTime = FrameLength * scale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            scale = 1f;
            deltaTime = 0f;
            time = 0f;
            frameCount = 0;
        }
    }

    public enum KeyCode { None, E, R, Escape, LeftArrow, RightArrow }

    public static class Input
    {
        static readonly List<object> pending = new List<object>();
        static readonly List<KeyCode> keys = new List<KeyCode>();
        static bool tapped;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 can report a press here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && tapped; }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        internal static void Feed(Vector3? tap, KeyCode? key)
        {
            if (tap == null && key == null) pending.Clear();
            if (tap != null) pending.Add(tap.Value);
            if (key != null) pending.Add(key.Value);
        }

        internal static void BeginFrame()
        {
            keys.Clear();
            tapped = false;
            foreach (object o in pending)
            {
                if (o is KeyCode) keys.Add((KeyCode)o);
                else { tapped = true; mousePosition = (Vector3)o; }
            }
            pending.Clear();
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1920 x 1080 here, whatever the display; Unity reports the actual window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        internal Bounds view
        {
            get { return new Bounds(transform.position, new Vector3(2 * orthographicSize * aspect, 2 * orthographicSize, 0)); }
        }
    }

    public static class Application
    {
        internal static int level;

        public static int loadedLevel { get { return level; } }

        public static void LoadLevel(int index) { Engine.LoadLevel(index); }

        public static void OpenURL(string url) { Engine.Print("[url] " + url); }

        public static void Quit() { Engine.Quit(); }
    }

    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(FileName))
                {
                    foreach (string line in File.ReadAllLines(FileName))
                    {
                        int eq = line.LastIndexOf('=');
                        int v;
                        if (eq > 0 && int.TryParse(line.Substring(eq + 1), out v)) values[line.Substring(0, eq)] = v;
                    }
                }
                return values;
            }
        }

        internal static void Reload() { values = null; }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            int v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            // Values reach the file only when Save is called; Unity also writes them when the
            // application quits.
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; private set; }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            // Only a .xml file is found, and it always comes back as a TextAsset; Unity's
            // Resources.Load finds any asset type under a Resources folder.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
            if (!File.Exists(file)) return null;
            return new TextAsset(File.ReadAllText(file)) { name = path };
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }

        /// <summary>Draws nothing: there is no scene view here.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    /// <summary>Blank art: a name and a size in world units.</summary>
    public class Sprite : Object
    {
        public Sprite(string name, float width, float height)
        {
            this.name = name;
            bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0));
        }

        public Bounds bounds { get; private set; }
    }

    public class Renderer : Behaviour
    {
        public string sortingLayerName = "Default";

        [NonSerialized] bool visible;

        public bool isVisible { get { return visible; } }

        public virtual Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0));
            }
        }

        internal static void CheckVisibility(IEnumerable<Renderer> renderers)
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            Bounds view = cam.view;
            foreach (Renderer r in renderers)
            {
                // Visibility here is a 2D box overlap with the main camera's view only; Unity
                // counts a renderer visible when any camera, the scene view included, renders it.
                bool now = r.enabled && r.bounds.Overlaps2D(view);
                if (now == r.visible) continue;
                r.visible = now;
                Engine.SendMessage(r.gameObject, now ? "OnBecameVisible" : "OnBecameInvisible", null, false);
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        public override Bounds bounds
        {
            get
            {
                Vector3 size = sprite == null ? Vector3.zero : sprite.bounds.size;
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public class ParticleSystemRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public float startLifetime = 1f;
    }

    /// <summary>Blank sound: a name and a length in seconds.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; private set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        /// <summary>Makes no sound; prints which clip played.</summary>
        public void Play() { Engine.Print("[sound] " + (clip == null ? "(none)" : clip.name)); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Application.LoadLevel(sceneBuildIndex); }
    }
}
