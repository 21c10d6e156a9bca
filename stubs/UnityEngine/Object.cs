// Stand-in for the Unity engine: objects, components and the scene's hierarchy, as far as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes effect at the end of the frame (Engine.Frame); a second call is harmless.
        public static void Destroy(Object obj)
        {
            // Only a GameObject is queued; a component passed here stays, unlike Unity, which
            // removes that component.
            if (obj is GameObject g) Engine.destroying.Add(g);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            // Components are shallow copies, the original's children are not copied and the
            // rotation is ignored, unlike Unity, which clones the whole hierarchy.
            foreach (var c in original.components) copy.Add(c.Clone());
            Engine.Wake(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = Add(new T());
            Engine.Wake(this);
            return (T)c;
        }

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    // A child moves with its parent: its position is kept relative to the parent's.
    public class Transform : Component
    {
        /// <summary>
        /// Assigning parent keeps localPosition, so the world position shifts, unlike Unity, where
        /// setting parent keeps the world position.
        /// </summary>
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 up => Vector3.up;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
    }

    // Every collider is a box around its object's position, and a trigger.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 2, 1);
    }

    public class Rigidbody : Component { }
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    // The camera looks straight down: a screen point (x, y) is the world point (x, z).
    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(new Vector3(pos.x, transform.position.y, pos.y), Vector3.down);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
