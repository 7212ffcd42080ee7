// Stand-in for the Unity engine: time, input, screen, storage, resources, 2D physics queries, cursor, scenes, UI and pointer events, as the game's scripts call them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World }
    public enum ForceMode2D { Impulse }
    public enum KeyCode { Escape }
    public enum CursorMode { Auto }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed fields, unlike Unity's read-only properties that report the actual
        /// window size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Debug
    {
        public static readonly List<object> log = new List<object>();
        /// <summary>
        /// Messages are only kept in this list, unlike Unity, which writes them to the console.
        /// </summary>
        public static void Log(object message) { log.Add(message); }
    }

    // The host sets the pointer and keys; mouseDown, mouseUp, axes and keysUp last one frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static bool mouseDown;
        public static bool mouseUp;
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        /// <summary>
        /// Only button 0 is ever reported; every other button always reads false here.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0f; }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        internal static void EndFrame() { mouseDown = false; mouseUp = false; axes.Clear(); keysUp.Clear(); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory for this run only, unlike Unity, which keeps them across sessions.
        /// </summary>
        private static readonly Dictionary<string, int> _ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) { _ints[key] = value; }
        public static int GetInt(string key) { return _ints.TryGetValue(key, out int value) ? value : 0; }
        public static void DeleteAll() { _ints.Clear(); }
    }

    // The art is not in the repo: every resource is a blank placeholder material of that name.
    public static class Resources
    {
        public static Object Load(string path) { return new Material(path); }
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return rect.BoxContains(rect.sizeDelta, screenPoint);
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    // Only the query the scripts make: with a zero direction, the collider under a point.
    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            Collider2D hit = GameObject._all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider2D>()).FirstOrDefault(c => c.enabled && c.Contains(origin));
            return new RaycastHit2D { collider = hit };
        }
    }

    public static class Cursor
    {
        public static Texture2D current { get; private set; }
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { current = texture; }
        internal static void Reset() { current = null; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene { get; internal set; }
        /// <summary>
        /// Only the name is recorded; no scene is loaded and no objects are destroyed, unlike
        /// Unity.
        /// </summary>
        public static void LoadScene(string sceneName) { loadedScene = sceneName; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        private Material _material;
        public string text = "";
        public Material material { get { return _material ?? (_material = new Material("Default UI Material")); } set { _material = value; } }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Scrollbar : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData {}

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
}

// Imported by the scripts, nothing in them used: each namespace holds one empty type so that it exists.
namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour {}
}

namespace UnityEngine.Events
{
    public class UnityEvent {}
}
