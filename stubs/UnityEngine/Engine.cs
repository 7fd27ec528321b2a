// Stand-in for the Unity engine: the host side that play/ drives. It keeps the objects of the
// loaded scene, runs the frame loop and the life cycle, loads scenes by build index and takes
// the player's input. Unity itself has no such class; it is the part of the engine that runs
// the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const int Kept = -1;
        public const float FrameTime = 1f / 60;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> components = new List<Component>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int building = -2;
        static int pendingLoad = -1;
        static int created;

        public static int loadedLevel { get; private set; } = -1;

        public static void RegisterScene(int index, Action build) { scenes[index] = build; }

        internal static void Register(GameObject go)
        {
            go.scene = building >= 0 ? building : loadedLevel;
            objects.Add(go);
        }

        internal static void Register(Component c)
        {
            c.order = created++;
            components.Add(c);
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return objects.Where(go => go.InWorld && go.activeInHierarchy).ToList();
        }

        /// <summary>Marks an object made while a scene is built as a prefab: kept outside the scene
        /// until Instantiate copies it.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.prefab = true;
            return go;
        }

        internal static void RequestLoad(int index) { pendingLoad = index; }

        internal static AsyncOperation RequestLoadAsync(int index)
        {
            var op = new AsyncOperation { level = index };
            loads.Add(op);
            return op;
        }

        /// <summary>Unloads the scene (objects kept by DontDestroyOnLoad stay) and builds scene
        /// index, then wakes its active objects.</summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject go in objects.ToList())
            {
                if (!go.destroyed && go.transform.root.gameObject.scene != Kept) Kill(go);
            }
            Sweep();
            loadedLevel = index;
            building = index;
            if (scenes.TryGetValue(index, out Action build)) build();
            building = -2;
            foreach (GameObject go in objects.ToList())
            {
                if (go.scene == index && go.InWorld && go.transform.parent == null && go.activeInHierarchy) Awaken(go);
            }
            foreach (Rigidbody body in components.OfType<Rigidbody>()) body.home = body.transform.position;
            Console.WriteLine("scene: " + index);
        }

        internal static void Awaken(GameObject go)
        {
            if (building != -2 || !go.InWorld || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList()) Awaken(c);
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.active) Awaken(child.gameObject);
            }
        }

        internal static void Awaken(Component c)
        {
            if (building != -2 || !(c is MonoBehaviour mb) || !c.gameObject.InWorld || !c.gameObject.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            if (mb.enabled) Call(mb, "OnEnable", null);
        }

        internal static GameObject Clone(GameObject source)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            foreach (Object made in map.Values)
            {
                if (made is Component c && !(c is Transform)) Remap(c, map);
            }
            copy.scene = loadedLevel;
            Awaken(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            foreach (Component c in source.components)
            {
                if (!(c is Transform)) map[c] = copy.AddClone(c);
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped))
                    {
                        f.SetValue(c, mapped);
                    }
                    else if (value is Array array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        var copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            if (copy.GetValue(i) is Object item && map.TryGetValue(item, out Object m)) copy.SetValue(m, i);
                        }
                        f.SetValue(c, copy);
                    }
                }
            }
        }

        internal static void DestroyLater(GameObject go, float delay)
        {
            destroys.Add(new KeyValuePair<GameObject, float>(go, delay));
        }

        /// <summary>
        /// The object, its children and their components are marked destroyed without any call to
        /// OnDisable or OnDestroy, both of which Unity calls on destroyed behaviours.
        /// </summary>
        static void Kill(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }

        static void Sweep()
        {
            foreach (GameObject go in objects.Where(o => o.destroyed && o.transform.parent != null && !o.transform.parent.gameObject.destroyed).ToList())
            {
                go.transform.parent.children.Remove(go.transform);
            }
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
        }

        static bool Ready(Component c)
        {
            return c is MonoBehaviour mb && !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.InWorld && mb.gameObject.activeInHierarchy;
        }

        /// <summary>Calls a Unity message (private or public) by name, with one argument or
        /// none.</summary>
        internal static void Call(MonoBehaviour mb, string name, object arg)
        {
            string key = mb.GetType().FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                m = null;
                for (Type t = mb.GetType(); t != null && m == null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                }
                methods[key] = m;
            }
            if (m == null) return;
            ParameterInfo[] ps = m.GetParameters();
            try
            {
                if (ps.Length == 0) m.Invoke(mb, null);
                else if (arg == null || ps[0].ParameterType.IsInstanceOfType(arg)) m.Invoke(mb, new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Console.WriteLine("exception: " + mb.GetType().Name + "." + name + ": " + e.InnerException.Message);
            }
        }

        /// <summary>Runs one frame: Start for the components that have not started, FixedUpdate,
        /// Update, then the input events (as the EventSystem's Update delivers them), Invoke timers,
        /// coroutines, asynchronous loads, destroys and a scene load.</summary>
        public static void Frame(Action events = null)
        {
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            foreach (Component c in components.ToList())
            {
                if (Ready(c) && !((MonoBehaviour)c).started)
                {
                    ((MonoBehaviour)c).started = true;
                    Call((MonoBehaviour)c, "Start", null);
                }
            }
            // FixedUpdate runs once per frame here with a 1/60 step, and not at all while
            // timeScale is zero. Unity runs it as many times per frame as fixed steps have passed,
            // which can be zero or more.
            if (Time.timeScale > 0) Each("FixedUpdate");
            Each("Update");
            events?.Invoke();
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.destroyed) continue;
                for (int i = 0; i < mb.invokes.Count; i++)
                {
                    var item = mb.invokes[i];
                    mb.invokes[i] = new KeyValuePair<string, float>(item.Key, item.Value - Time.deltaTime);
                }
                foreach (var item in mb.invokes.Where(x => x.Value <= 0).ToList())
                {
                    mb.invokes.Remove(item);
                    Call(mb, item.Key, null);
                }
                if (!Ready(mb)) continue;
                foreach (IEnumerator routine in mb.coroutines.ToList())
                {
                    if (routine.Current is AsyncOperation op && !op.isDone) continue;
                    if (!routine.MoveNext()) mb.coroutines.Remove(routine);
                }
            }
            foreach (AsyncOperation op in loads.ToList())
            {
                // Progress climbs by 0.05 a frame, so a load finishes after about 18 frames. It
                // then stays at 0.9 with isDone true, while Unity's progress reaches 1 once the
                // scene is activated.
                op.progress = Math.Min(0.9f, op.progress + 0.05f);
                if (op.progress >= 0.9f)
                {
                    op.isDone = true;
                    loads.Remove(op);
                    pendingLoad = op.level;
                }
            }
            for (int i = destroys.Count - 1; i >= 0; i--)
            {
                var item = destroys[i];
                float left = item.Value - Time.deltaTime;
                if (left <= 0)
                {
                    destroys.RemoveAt(i);
                    Kill(item.Key);
                }
                else destroys[i] = new KeyValuePair<GameObject, float>(item.Key, left);
            }
            Sweep();
            Input.EndFrame();
            if (pendingLoad >= 0)
            {
                int index = pendingLoad;
                pendingLoad = -1;
                loads.Clear();
                LoadScene(index);
            }
        }

        static void Each(string message)
        {
            foreach (Component c in components.ToList())
            {
                if (Ready(c) && ((MonoBehaviour)c).started) Call((MonoBehaviour)c, message, null);
            }
        }

        /// <summary>The active objects of the loaded scenes, as roots in the order they were made;
        /// hidden objects left out.</summary>
        public static IEnumerable<GameObject> Roots()
        {
            return objects.Where(go => go.InWorld && go.transform.parent == null && go.active && go.hideFlags == HideFlags.None).ToList();
        }
    }
}
