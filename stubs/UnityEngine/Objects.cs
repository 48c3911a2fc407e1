// Stand-in for the Unity engine's objects and components, not the engine: only the members that
// the game's scripts and the start call. Changes a player would see go to Host.Print.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Destroys the object, and its children, at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Only game objects can be destroyed here, and passing a component throws on the cast;
            // Unity's Destroy also takes a component and removes just that component.
            Host.Destroy((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        private bool active = true;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>The active object of that name.</summary>
        public static GameObject Find(string name)
        {
            return Host.Objects.LastOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Host.Print(name + ": active = " + value);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the routine to its first yield at once, then as its yields come due.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing here, where Unity returns a Coroutine that StopCoroutine can take.
            Host.StartCoroutine(this, routine);
        }
    }

    /// <summary>Position without rotation or scale: a child's position is its parent's plus its own.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition { get; set; }

        public Quaternion rotation { get; set; }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    /// <summary>Stores the bool and int parameters; there are no clips.</summary>
    public class Animator : Component
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public IReadOnlyDictionary<string, object> Parameters => parameters;

        public void SetBool(string name, bool value)
        {
            Set(name, value, false);
        }

        public void SetInteger(string name, int value)
        {
            Set(name, value, 0);
        }

        private void Set(string name, object value, object unset)
        {
            // Any parameter name is accepted here; Unity warns when the animator's controller
            // lacks the parameter.
            if (Equals(parameters.TryGetValue(name, out var old) ? old : unset, value)) return;
            parameters[name] = value;
            Host.Print(gameObject.name + ": " + name + " = " + value);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public void Play()
        {
            // Only logs a line; clip and volume are ignored, unlike Unity, which plays the clip at
            // that volume.
            Host.Print(gameObject.name + ": audio");
        }
    }

    /// <summary>Moved by its velocity in each physics step; its position is its transform's x and y.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal bool Contains(Vector2 point)
        {
            Vector2 center = transform.position;
            return System.Math.Abs(point.x - center.x) <= size.x / 2 && System.Math.Abs(point.y - center.y) <= size.y / 2;
        }

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector2 a = transform.position, b = other.transform.position;
            return System.Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && System.Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    public class Material
    {
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class Canvas : Component
    {
    }

    /// <summary>Maps screen to world one to one.</summary>
    public class Camera : Component
    {
        /// <summary>
        /// Always this one camera, unlike Unity, where Camera.main is the enabled camera tagged
        /// MainCamera and is null when there is none.
        /// </summary>
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}
