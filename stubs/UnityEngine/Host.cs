// Stand-in for the Unity engine: the host's part. It wires serialized fields as a scene file would, delivers
// Awake, Start, FixedUpdate, Update and messages by name, runs coroutines and steps frames of game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static int _frame;
        private static double _time;

        // A new, empty scene with a main camera at the origin looking down -z.
        public static void Reset()
        {
            foreach (GameObject go in GameObject._all.ToList()) { Object.Destroy(go); }
            _coroutines.Clear();
            PlayerPrefs.DeleteAll();
            Input.EndFrame();
            Input.mouseHeld = false;
            Input.mousePosition = Vector3.zero;
            SceneManager.loadedScene = null;
            Cursor.Reset();
            Debug.log.Clear();
            Time.deltaTime = 0f;
            new GameObject("Main Camera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
        }

        // Adds a component with its serialized fields set before Awake, as loading a scene does.
        public static T Add<T>(GameObject go, params object[] fields) where T : Component
        {
            T c = (T)Create(go, typeof(T));
            Wire(c, fields);
            Awake(c);
            return c;
        }

        // Sets fields by name, private ones too: "name", value, "name", value, ... Lists and arrays take any sequence.
        public static T Wire<T>(T target, params object[] fields)
        {
            for (int i = 0; i < fields.Length; i += 2)
            {
                FieldInfo f = FindField(target.GetType(), (string)fields[i]);
                if (f == null) { throw new ArgumentException(target.GetType().Name + " has no field " + fields[i]); }
                f.SetValue(target, Convert(fields[i + 1], f.FieldType));
            }
            return target;
        }

        public static void Step(int frames = 1, float deltaTime = 1f / 60f)
        {
            for (int n = 0; n < frames; n++)
            {
                _frame++;
                _time += deltaTime;
                // Time.deltaTime is the same fixed step every frame here, unlike Unity, where it
                // measures the last frame's real interval.
                Time.deltaTime = deltaTime;
                List<MonoBehaviour> behaviours = GameObject._all.ToList().SelectMany(g => g._components.OfType<MonoBehaviour>()).ToList();
                foreach (MonoBehaviour b in behaviours.Where(b => Live(b) && !b._started).ToList()) { b._started = true; Invoke(b, "Start"); }
                // Each live behaviour gets FixedUpdate exactly once per stepped frame, ahead of
                // Update. Unity instead calls FixedUpdate on its own fixed timestep, so one frame
                // can see none or several.
                foreach (MonoBehaviour b in behaviours) { if (Live(b)) { Invoke(b, "FixedUpdate"); } }
                foreach (MonoBehaviour b in behaviours) { if (Live(b)) { Invoke(b, "Update"); } }
                foreach (Coroutine co in _coroutines.ToList())
                {
                    if (!co._stopped && _frame >= co._resumeFrame && _time >= co._resumeTime - 1e-4) { Advance(co); }
                }
                foreach (Animator a in GameObject._all.SelectMany(g => g.GetComponents<Animator>())) { a._elapsed += deltaTime; }
                Input.EndFrame();
            }
        }

        public static void Wait(float seconds, float deltaTime = 1f / 60f)
        {
            Step((int)Math.Ceiling(seconds / deltaTime - 1e-3), deltaTime);
        }

        internal static Component Create(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = go;
            go._components.Add(c);
            for (Type t = type; t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Members | BindingFlags.DeclaredOnly).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
                {
                    if (f.GetValue(c) != null || f.IsInitOnly) { continue; }
                    if (f.FieldType == typeof(string)) { f.SetValue(c, ""); }
                    else if (f.FieldType.IsArray || IsList(f.FieldType)) { f.SetValue(c, Convert(new object[0], f.FieldType)); }
                }
            }
            return c;
        }

        internal static void Awake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b._awoken || !b.gameObject.activeInHierarchy) { return; }
            b._awoken = true;
            Invoke(b, "Awake");
        }

        internal static void Invoke(MonoBehaviour b, string methodName, object arg = null)
        {
            if (!b.gameObject.activeInHierarchy) { return; }
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Members | BindingFlags.DeclaredOnly).Where(x => x.Name == methodName && x.GetParameters().Length <= 1)
                    .OrderByDescending(x => x.GetParameters().Length == (arg == null ? 0 : 1)).FirstOrDefault();
                if (m == null) { continue; }
                object result;
                try { result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
                if (result is IEnumerator routine) { StartCoroutine(b, routine); }
                return;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { _owner = owner, _routine = routine };
            _coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in _coroutines.Where(co => co._owner == (object)owner).ToList()) { co._stopped = true; _coroutines.Remove(co); }
        }

        private static void Advance(Coroutine co)
        {
            if (!co._routine.MoveNext()) { co._stopped = true; _coroutines.Remove(co); return; }
            // Only WaitForSeconds delays by time. Anything else yielded, including another
            // IEnumerator or Coroutine, resumes on the next frame, unlike Unity, which waits for a
            // yielded coroutine to finish.
            WaitForSeconds wait = co._routine.Current as WaitForSeconds;
            co._resumeFrame = _frame + 1;
            co._resumeTime = wait == null ? 0 : _time + wait._seconds;
        }

        private static bool Live(MonoBehaviour b) { return !b._destroyed && b.enabled && b.gameObject.activeInHierarchy; }
        private static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        private static FieldInfo FindField(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Members | BindingFlags.DeclaredOnly);
                if (f != null) { return f; }
            }
            return null;
        }

        private static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value) || !(value is IEnumerable items) || value is string) { return value; }
            Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
            foreach (object item in items) { list.Add(item); }
            if (!type.IsArray) { return list; }
            Array array = Array.CreateInstance(element, list.Count);
            list.CopyTo(array, 0);
            return array;
        }
    }
}
