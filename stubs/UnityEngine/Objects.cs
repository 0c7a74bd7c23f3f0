/*
 * Stand-in for the Unity engine's object model (not Unity's code): Object, with Unity's null for
 * destroyed objects, GameObject, Component, Behaviour, MonoBehaviour with its coroutines, and the
 * Transform tree, where every transform is a RectTransform and rotation is always the identity.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => !a || !b ? !a == !b : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && !this;
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object => EngineHost.Clone(original, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => EngineHost.Clone(original, position);
        public static void Destroy(Object obj) => EngineHost.destroying.Add(obj);
        public static void DontDestroyOnLoad(Object target) => EngineHost.GameObjectOf(target).persistent = true;

        public static Object FindObjectOfType(Type type) =>
            EngineHost.components.Find(c => type.IsInstanceOfType(c) && c && c.gameObject.activeInHierarchy);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new RectTransform { gameObject = this });
            EngineHost.roots.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)EngineHost.Add(this, typeof(T));

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T found && c)
                    return found;
            return default;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            EngineHost.Awaken(this);
        }

        /// <summary>Calls the method on every script of this object, enabled or not, as in Unity.</summary>
        public void SendMessage(string methodName)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour b)
                    EngineHost.Send(b, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain stored flag, so switching it calls nothing. Unity calls OnEnable or
        /// OnDisable on a script when it is switched on an active object.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            if (EngineHost.Step(coroutine))
                EngineHost.coroutines.Add(coroutine);
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in EngineHost.coroutines)
                if (c.owner == this)
                    c.done = true;
        }

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wakeAt;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform parent => _parent;
        public int childCount => children.Count;
        internal Vector3 lossyScale => _parent is null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        public Vector3 position
        {
            get => _parent is null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition);
            set => localPosition = _parent is null ? value : _parent.InverseTransformPoint(value);
        }

        public Vector3 InverseTransformPoint(Vector3 point) => Vector3.Divide(point - position, lossyScale);

        /// <summary>Keeps the world position and scale, as Unity's SetParent does by default.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position, worldScale = lossyScale;
            Attach(newParent);
            position = worldPosition;
            localScale = newParent is null ? worldScale : Vector3.Divide(worldScale, newParent.lossyScale);
        }

        internal void Attach(Transform newParent)
        {
            if (_parent is null) EngineHost.roots.Remove(gameObject); else _parent.children.Remove(this);
            _parent = newParent;
            if (_parent is null) EngineHost.roots.Add(gameObject); else _parent.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// This matches only the names of direct children. Unity's Find also takes a
        /// slash-separated path to search deeper in the tree.
        /// </summary>
        public Transform Find(string n) => children.Find(c => c.name == n);

        public void SetAsLastSibling()
        {
            // This stub leaves a root object where it is, while Unity moves it to the end of the
            // scene's root order.
            if (_parent is null) return;
            _parent.children.Remove(this);
            _parent.children.Add(this);
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }
    }
}
