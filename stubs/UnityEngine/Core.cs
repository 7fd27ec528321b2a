// Stand-in for the Unity engine: values, static services (Time, Application, PlayerPrefs, Input,
// Physics) and the components that the scripts use. Sprites, clips, textures and materials are
// blank placeholders that carry only a name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public float sqrMagnitude => x * x + y * y + z * z;
        public override bool Equals(object o) { return o is Vector3 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
    }

    public static class Mathf
    {
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// The result is never max itself, because NextDouble stays below 1; Unity's float Range
        /// can also return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("log: " + message); }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 720 by 1280 in this stub, while Unity reports the real screen or
        /// window size.
        /// </summary>
        public static int width => 720;
        public static int height => 1280;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// This stub fixes the step at 1/60 and makes it read-only, while Unity lets scripts set it
        /// and defaults it to 0.02.
        /// </summary>
        public static float fixedDeltaTime => Engine.FrameTime;
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loadedLevel;
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
        public static AsyncOperation LoadLevelAsync(int index) { return Engine.RequestLoadAsync(index); }
    }

    public class AsyncOperation
    {
        internal int level;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    /// <summary>Kept in PlayerPrefs.txt in the working directory, a key=value line each, so values
    /// last from run to run.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (System.IO.File.Exists(File))
                    {
                        foreach (string line in System.IO.File.ReadAllLines(File))
                        {
                            int eq = line.IndexOf('=');
                            if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key) { return Values.TryGetValue(key, out int v) ? v : 0; }

        /// <summary>
        /// Each change is written to the file at once, while Unity keeps values in memory until
        /// Save or a normal quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            if (Values.TryGetValue(key, out int old) && old == value) return;
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            if (Values.Count == 0) return;
            Values.Clear();
            Save();
        }

        static void Save()
        {
            System.IO.File.WriteAllLines(File, Values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    public enum KeyCode { None, A, D, S, Escape }

    /// <summary>The pointer and keys as the host sets them for the coming frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static bool buttonDown, buttonUp, buttonHeld;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 is tracked, so any other button reads false here; Unity also reports the
        /// right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && buttonDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && buttonUp; }
        public static bool GetMouseButton(int button) { return button == 0 && buttonHeld; }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }

        /// <summary>Host side: the pointer for the next frame, pressed or released in it.</summary>
        public static void SetPointer(Vector3 position, bool down, bool up)
        {
            mousePosition = position;
            buttonDown = down;
            buttonUp = up;
            buttonHeld = (buttonHeld || down) && !up;
        }

        /// <summary>Host side: a key held for the next frame.</summary>
        public static void HoldKey(KeyCode key)
        {
            // A key goes into both sets, and EndFrame clears both. So GetKeyDown is true on every
            // frame the host holds the key, while Unity gives it only on the first frame of a
            // press.
            held.Add(key);
            pressed.Add(key);
        }

        internal static void EndFrame()
        {
            buttonDown = buttonUp = false;
            held.Clear();
            pressed.Clear();
        }
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class Material : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        /// <summary>
        /// The stub prints the clip's name and plays no sound, and it never reads volume.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
    }

    public class Renderer : Component
    {
        public Material material;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;
    }

    public class Cloth : Component { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    /// <summary>Not simulated: it keeps its velocity, and a hit on a BottomWall puts the body back
    /// where its scene put it (home), at rest.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        /// <summary>
        /// Nothing in this stub reads this flag, so no gravity is applied.
        /// </summary>
        public bool useGravity = true;
        public float mass = 1;
        internal Vector3 home;

        /// <summary>
        /// Velocity changes at once by force / mass × 1/60, while Unity's default force mode
        /// applies the push at the next physics step.
        /// </summary>
        public void AddForce(Vector3 force) { velocity = velocity + force / mass * Time.fixedDeltaTime; }

        public void Rest()
        {
            transform.position = home;
            velocity = angularVelocity = Vector3.zero;
        }
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
        public Vector3 origin;
        public Vector3 direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ball" };

        public static int NameToLayer(string name) { return Array.IndexOf(names, name); }

        public static int GetMask(params string[] layerNames)
        {
            return layerNames.Select(NameToLayer).Where(i => i >= 0).Aggregate(0, (m, i) => m | 1 << i);
        }
    }

    public static class Physics
    {
        const float Radius = 0.15f;

        /// <summary>The active collider on a layer of the mask that lies nearest along the ray
        /// (it points into the screen) and within Radius of it.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            float best = float.MaxValue;
            foreach (GameObject go in Engine.ActiveObjects())
            {
                Collider c = go.GetComponent<Collider>();
                if (c == null || !c.enabled || (layerMask & 1 << go.layer) == 0) continue;
                Vector3 d = go.transform.position - ray.origin;
                if (d.z < 0 || d.z > maxDistance || d.x * d.x + d.y * d.y > Radius * Radius || d.z >= best) continue;
                best = d.z;
                hitInfo.collider = c;
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>Looks straight along z; the screen maps linearly onto the plane at a given
    /// depth.</summary>
    public class Camera : Behaviour
    {
        public const float UnitsPerPixel = 0.0025f;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            return new Vector3((w.x - c.x) / UnitsPerPixel + Screen.width / 2f, (w.y - c.y) / UnitsPerPixel + Screen.height / 2f, w.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1));
        }
    }

    /// <summary>Stand-in for the Android side (the game's Java activity: ads, share, rating, exit
    /// dialog, stage events). It prints each call and answers nothing; a reward comes back only as
    /// the host's send command.</summary>
    public class AndroidJavaClass : IDisposable
    {
        public AndroidJavaClass(string className) { }

        public void Dispose() { }

        public void CallStatic(string methodName, params object[] args)
        {
            Console.WriteLine("android: " + methodName + "(" + string.Join(", ", args) + ")");
        }
    }
}
