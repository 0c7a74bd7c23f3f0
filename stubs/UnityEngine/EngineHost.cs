/*
 * Stand-in for the Unity player's main loop (not Unity's code), and the one class the host calls:
 * it registers scene builders and resources, runs one frame (Start, Update in creation order,
 * coroutines, then end-of-frame destroys and scene loads), clones hierarchies for Instantiate,
 * and resets the whole world between tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroying = new List<Object>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static string pendingScene;
        internal static double now;

        /// <summary>Where the engine's log goes: sounds, ads, links, scene loads and Debug.Log.</summary>
        public static Action<string> Output = Console.WriteLine;
        public static bool QuitRequested { get; internal set; }
        public static IEnumerable<GameObject> Roots => roots.ToArray();
        public static string PrefsPath { set => PlayerPrefs.Open(value); }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void RegisterResource(string path, Object asset) => resources[path] = asset;

        /// <summary>The key reads as pressed during the next frame only.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        public static void Frame(float seconds)
        {
            now += seconds;
            for (int i = 0; i < components.Count; i++)
            {
                if (components[i] is MonoBehaviour b && b && b.gameObject.activeInHierarchy)
                {
                    Wake(b);
                    if (!b.started && b.enabled) { b.started = true; Send(b, "Start"); }
                }
            }
            int count = components.Count;
            // This loop sends only Start and Update, unlike Unity, which also calls FixedUpdate
            // and LateUpdate.
            for (int i = 0; i < count; i++)
                if (components[i] is MonoBehaviour b && b && b.started && b.enabled && b.gameObject.activeInHierarchy)
                    Send(b, "Update");
            count = coroutines.Count;
            for (int i = 0; i < count; i++)
            {
                var c = coroutines[i];
                if (c.done || now + 1e-6 < c.wakeAt) continue;
                if (!c.owner || !c.owner.gameObject.activeInHierarchy || !Step(c))
                    c.done = true;
            }
            coroutines.RemoveAll(c => c.done);
            EndFrame();
        }

        public static void Reset()
        {
            foreach (var root in roots.ToArray())
                DestroyNow(root);
            components.Clear();
            coroutines.Clear();
            destroying.Clear();
            scenes.Clear();
            resources.Clear();
            keysDown.Clear();
            pendingScene = null;
            now = 0;
            QuitRequested = false;
            Input.mousePosition = default;
        }

        static void EndFrame()
        {
            foreach (var obj in destroying.ToArray())
                DestroyNow(obj);
            destroying.Clear();
            components.RemoveAll(c => !c);
            keysDown.Clear();
            if (pendingScene == null) return;
            string scene = pendingScene;
            pendingScene = null;
            if (!scenes.TryGetValue(scene, out var build))
            {
                Debug.Log("Scene '" + scene + "' couldn't be loaded");
                return;
            }
            foreach (var root in roots.ToArray())
                if (!root.persistent)
                    DestroyNow(root);
            Debug.Log("Scene " + scene + " loaded");
            build();
        }

        /// <summary>
        /// Destroying here only marks and detaches objects; no OnDisable or OnDestroy is sent,
        /// while Unity sends them to the scripts of active objects it destroys.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var go = (GameObject)obj;
            go.transform.Attach(null);
            roots.Remove(go);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components)
                c.destroyed = true;
            foreach (var child in go.transform.children)
                MarkDestroyed(child.gameObject);
        }

        internal static GameObject GameObjectOf(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;

        internal static Component Add(GameObject go, Type type)
        {
            var c = Create(go, type);
            Awaken(go);
            return c;
        }

        static Component Create(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            go.components.Add(c);
            components.Add(c);
            return c;
        }

        /// <summary>Awake for each script that has not had it, where the hierarchy is active.</summary>
        internal static void Awaken(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b)
                    Wake(b);
            foreach (var child in go.transform.children.ToArray())
                Awaken(child.gameObject);
        }

        static void Wake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
        }

        internal static void Send(MonoBehaviour target, string message)
        {
            MethodInfo method = null;
            for (var t = target.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (method == null) return;
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                // Logged as one line with type, message and method, without the stack trace that
                // Unity's log of an uncaught exception carries.
                LogException(e.InnerException, target.GetType().Name + "." + message);
            }
        }

        static void LogException(Exception e, string where) =>
            Debug.Log(e.GetType().Name + ": " + e.Message + " (in " + where + ")");

        /// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
        internal static bool Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                LogException(e, c.owner.GetType().Name + " coroutine");
                return false;
            }
            c.wakeAt = now + (c.routine.Current is WaitForSeconds wait ? wait.seconds : 0.0);
            return true;
        }

        /// <summary>Clones the whole hierarchy; references into it point at the clones.</summary>
        internal static T Clone<T>(T original, Vector3? position) where T : Object
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var source = GameObjectOf(original);
            var copy = CopyTree(source, map);
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            Awaken(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { activeSelf = source.activeSelf };
            map[source] = go;
            var from = (RectTransform)source.transform;
            var to = (RectTransform)go.transform;
            map[from] = to;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.offsetMin = from.offsetMin;
            to.offsetMax = from.offsetMax;
            for (int i = 1; i < source.components.Count; i++)
                map[source.components[i]] = Create(go, source.components[i].GetType());
            foreach (var child in from.children)
                CopyTree(child.gameObject, map).transform.Attach(to);
            return go;
        }

        /// <summary>Copies what Unity serialises: a script's public fields, all of an engine component's.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour)) continue;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || t.Assembly == typeof(Object).Assembly)
                        f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out var clone) ? clone : o;
            // A List or other non-array value is handed over as the same object, so clone and
            // original share it; Unity gives the clone of a script its own copy of a public List.
            if (!(value is Array array)) return value;
            var copy = (Array)array.Clone();
            if (copy.Rank == 1 && typeof(Object).IsAssignableFrom(copy.GetType().GetElementType()))
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
            return copy;
        }
    }
}
