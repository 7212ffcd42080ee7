// Stand-in for the Unity engine: the transform, rendering, sound, animation, physics and camera components the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        internal void Attach(GameObject go) { gameObject = go; }

        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                if (_parent != null) { _parent._children.Remove(this); }
                _parent = value;
                if (_parent != null) { _parent._children.Add(this); }
                position = world;
            }
        }

        public Vector3 position
        {
            // Unlike Unity, which also applies each parent's rotation and scale, the world
            // position here is only the sum of local positions up the parent chain.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
        public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
        public int childCount { get { return _children.Count; } }

        public Transform GetChild(int index) { return _children[index]; }
        public void Rotate(Vector3 angles) { eulerAngles = eulerAngles + angles; }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        /// <summary>
        /// relativeTo is ignored and the move is always along world axes. In Unity, Space.Self
        /// moves along the transform's own rotated axes.
        /// </summary>
        public void Translate(Vector3 translation, Space relativeTo) { position = position + translation; }

        // Whether a point lies in a box of size, scaled, around this transform: colliders and UI rects alike.
        internal bool BoxContains(Vector2 size, Vector2 point)
        {
            return Mathf.Abs(point.x - position.x) <= size.x * Mathf.Abs(localScale.x) / 2 && Mathf.Abs(point.y - position.y) <= size.y * Mathf.Abs(localScale.y) / 2;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { name = string.Format("{0}x{1}", width, height); }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();

        public Material(string name) { this.name = name; }
        public Material(Material source) : this(source.name) { _floats = new Dictionary<string, float>(source._floats); }

        public void SetFloat(string property, float value) { _floats[property] = value; }
        public float GetFloat(string property) { return _floats.TryGetValue(property, out float value) ? value : 0f; }
    }

    public class Renderer : Behaviour
    {
        private Material _material;
        public Material material { get { return _material ?? (_material = new Material("Default")); } set { _material = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        private Vector3[] _positions = new Vector3[0];

        public int positionCount
        {
            get { return _positions.Length; }
            set { System.Array.Resize(ref _positions, value); }
        }

        public void SetPosition(int index, Vector3 position) { _positions[index] = position; }
        public Vector3 GetPosition(int index) { return _positions[index]; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    // Records the triggers set; a trigger plays a clip of clipLength seconds, which the frame step advances.
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public float clipLength;
        internal float _elapsed = float.PositiveInfinity;

        public void SetTrigger(string name) { triggers.Add(name); _elapsed = 0f; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { normalizedTime = clipLength > 0 ? _elapsed / clipLength : float.PositiveInfinity };
        }
    }

    // Its bounds are a box of size, scaled, around its transform.
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);

        internal bool Contains(Vector2 point) { return transform.BoxContains(size, point); }
    }

    public class BoxCollider2D : Collider2D {}

    public class SpringJoint2D : Behaviour {}

    public class Collision2D
    {
        public GameObject gameObject { get; private set; }
        public Collision2D(GameObject other) { gameObject = other; }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1f;
        public float mass = 1f;
        public bool isKinematic;
        public bool simulated = true;
        public Vector2 velocity;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public void MovePosition(Vector2 target) { position = target; }
        public void MoveRotation(Quaternion angle) { transform.rotation = angle; }
        public void MoveRotation(float angle) { transform.eulerAngles = new Vector3(0, 0, angle); }
        /// <summary>
        /// The mode is ignored. Every call changes velocity at once by force over mass, which Unity
        /// does only for ForceMode2D.Impulse.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode) { velocity = velocity + force * (1f / mass); }
    }

    // An orthographic camera: orthographicSize world units from the centre of the screen to its top edge.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// Gives the first Camera on any active object, whatever its tag or enabled flag. Unity
        /// gives the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }

        private float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
    }
}
