// Stand-in for the Unity engine: time, screen, camera, input, physics, PlayerPrefs, logging and
// the components that only hold what they are given. Effects that leave the program (sounds,
// URLs, quitting) print one line on standard output. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the engine classes the game scripts use. Frame state (time, the current touch and
    /// keys, touching colliders, preferences) lives in static fields that internal methods set,
    /// advance and clear, while components only hold the values given to them.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Fixed, with no setter, unlike Unity, where fixedDeltaTime can be set.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float timeScale { get; set; } = 1;
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly List<Touch> current = new List<Touch>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool multiTouchEnabled { get; set; } = true;
        public static int touchCount => current.Count;
        public static Touch[] touches => current.ToArray();
        public static Touch GetTouch(int index) => current[index];
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        /// <summary>
        /// Holds at most one touch, here and in EndFrame, unlike Unity, which reports each finger.
        /// </summary>
        internal static void Set(Vector2 position, TouchPhase phase)
        {
            current.Clear();
            current.Add(new Touch { position = position, phase = phase });
        }

        /// <summary>A held finger reports Stationary from the next frame on; a lifted one is gone.</summary>
        internal static void EndFrame()
        {
            keys.Clear();
            if (current.Count == 0) return;
            var touch = current[0];
            current.Clear();
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                current.Add(new Touch { position = touch.position, phase = TouchPhase.Stationary });
        }

        internal static void Clear() { current.Clear(); keys.Clear(); }
    }

    /// <summary>An orthographic camera; screen pixels map to world units by orthographicSize.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>
        /// Does not check that the Camera component is enabled, which Unity requires.
        /// </summary>
        public static Camera main =>
            Host.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();

        float unit => 2 * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Contains(Vector2 p, float margin = 0)
        {
            var c = transform.position;
            var s = transform.lossyScale;
            return Math.Abs(p.x - c.x) * 2 <= Math.Abs(size.x * s.x) + margin && Math.Abs(p.y - c.y) * 2 <= Math.Abs(size.y * s.y) + margin;
        }

        internal bool Overlaps(BoxCollider2D other)
        {
            var a = transform.position;
            var b = other.transform.position;
            var sa = transform.lossyScale;
            var sb = other.transform.lossyScale;
            return Math.Abs(a.x - b.x) * 2 < Math.Abs(size.x * sa.x) + Math.Abs(other.size.x * sb.x)
                && Math.Abs(a.y - b.y) * 2 < Math.Abs(size.y * sa.y) + Math.Abs(other.size.y * sb.y);
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static List<BoxCollider2D> Colliders() => Host.objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(c => c.enabled).ToList();

        /// <summary>With a zero direction: the collider under the point, the nearest (lowest z) and newest first.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
        {
            collider = Colliders().Where(c => c.Contains(origin))
                .OrderBy(c => c.transform.position.z).ThenByDescending(c => c.gameObject.order).FirstOrDefault()
        };

        static bool Related(Transform a, Transform b) => Above(a, b) || Above(b, a);
        static bool Above(Transform a, Transform b) => b != null && (b.parent == a || Above(a, b.parent));

        /// <summary>Sends OnTriggerEnter2D to both objects when two colliders begin to overlap and one is a trigger.</summary>
        internal static void Step()
        {
            var colliders = Colliders();
            touching.RemoveWhere(p => p.Item1.gameObject.destroyed || p.Item2.gameObject.destroyed || !p.Item1.Overlaps(p.Item2));
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    if (Related(a.transform, b.transform) || !a.Overlaps(b) || !touching.Add((a, b))) continue;
                    // No Rigidbody2D is needed here, and only the enter message is sent. Unity
                    // needs a Rigidbody2D on one side and also sends stay and exit messages.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Host.Invoke(m, "OnTriggerEnter2D", b);
                    foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Host.Invoke(m, "OnTriggerEnter2D", a);
                }
        }

        internal static void Clear() => touching.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("url: " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            Host.quit = true;
        }
    }

    /// <summary>Kept in a file of tab-separated lines, written whenever a value changes.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        internal static void Load(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 2))
                    values[line[0]] = line[1];
        }

        public static string GetString(string key) => values.TryGetValue(key, out var v) ? v : "";
        /// <summary>
        /// Parses the stored string, so a value set with SetString reads back as an int. Unity
        /// keeps int and string values apart and returns the default instead.
        /// </summary>
        public static int GetInt(string key) => int.TryParse(GetString(key), out var v) ? v : 0;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            if (values.TryGetValue(key, out var old) && old == value) return;
            values[key] = value;
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
    }

    public class Texture2D : Object
    {
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = texture.name };
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        bool playing;

        public void Play()
        {
            // A muted source does not play here, so a later Stop prints nothing. In Unity, mute
            // only silences a source that still plays.
            if (mute) return;
            playing = true;
            Console.WriteLine("sound: " + clip.name);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (!mute) Console.WriteLine("sound: " + oneShot.name);
        }

        public void Stop()
        {
            if (playing) Console.WriteLine("sound stopped: " + clip.name);
            playing = false;
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Host.RequestScene(sceneBuildIndex);
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> calls = new List<Action>();
        public void AddListener(Action call) => calls.Add(call);
        public void Invoke() { foreach (var call in calls.ToList()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>The scripts name this namespace and call nothing in it.</summary>
    public static class Advertisement
    {
    }
}
