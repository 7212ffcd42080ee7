// Stand-in for the Unity engine: objects, components, behaviours and coroutines, as the game's scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {}

    public class Object
    {
        internal bool _destroyed;
        private string _name;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static implicit operator bool(Object obj) { return !IsNull(obj); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        private static bool IsNull(Object obj) { return ReferenceEquals(obj, null) || obj._destroyed; }

        /// <summary>
        /// Destruction here takes effect at once, so a destroyed object compares equal to null
        /// straight away. Unity defers the actual destruction to the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) { go.DestroyTree(); }
            else if (obj is Component c && !c._destroyed) { c.gameObject._components.Remove(c); c._destroyed = true; Host.StopCoroutines(c as MonoBehaviour); }
            else if (!IsNull(obj)) { obj._destroyed = true; }
        }

        /// <summary>
        /// Unlike Unity, which clones any object, only a Material can be copied here. Any other
        /// type throws NotSupportedException.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is Material m) { return (T)(Object)new Material(m); }
            throw new NotSupportedException("the stand-in copies materials only");
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject._all.Where(g => g.activeInHierarchy).SelectMany(g => g._components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> _all = new List<GameObject>();
        internal readonly List<Component> _components = new List<Component>();
        private bool _activeSelf = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy { get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public GameObject(string name = "GameObject", params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.Attach(this);
            _all.Add(this);
            foreach (Type t in components.Where(t => t != typeof(RectTransform))) { AddComponent(t); }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = Host.Create(this, type);
            Host.Awake(c);
            return c;
        }

        public T GetComponent<T>() { return transform is T t ? t : _components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return _components.OfType<T>().ToArray(); }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            if (wasActive && !activeInHierarchy) { foreach (GameObject g in Subtree()) { g._components.ForEach(c => Host.StopCoroutines(c as MonoBehaviour)); } }
            if (!wasActive && activeInHierarchy) { foreach (GameObject g in Subtree().ToList()) { g._components.ToList().ForEach(Host.Awake); } }
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in _components.OfType<MonoBehaviour>().ToList()) { Host.Invoke(b, methodName, value); }
        }

        internal IEnumerable<GameObject> Subtree()
        {
            yield return this;
            for (int i = 0; i < transform.childCount; i++)
            {
                foreach (GameObject g in transform.GetChild(i).gameObject.Subtree()) { yield return g; }
            }
        }

        internal void DestroyTree()
        {
            foreach (GameObject g in Subtree().ToList())
            {
                g._destroyed = true;
                g._components.ForEach(c => { c._destroyed = true; Host.StopCoroutines(c as MonoBehaviour); });
                _all.Remove(g);
            }
            transform.parent = null;
        }
    }

    public class Component : Object
    {
        private GameObject _gameObject;
        public GameObject gameObject
        {
            get { if (_destroyed) { throw new InvalidOperationException(GetType().Name + " was destroyed and is still used"); } return _gameObject; }
            internal set { _gameObject = value; }
        }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) { return found; }
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken;
        internal bool _started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
        public void StopAllCoroutines() { Host.StopCoroutines(this); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal int _resumeFrame;
        internal double _resumeTime;
        internal bool _stopped;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }
}
