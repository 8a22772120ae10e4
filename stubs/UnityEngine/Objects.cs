// Stand-in for the engine (UnityEngine), which is not rebuilt: scene objects, their components and art.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name { get; set; }

        /// <summary>
        /// A new scene object at that position carrying a copy of each of the original's components
        /// with their field values; each copy then gets Awake.
        /// </summary>
        public static Object Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            GameObject copy = new GameObject(original.name);
            copy.transform.position = position;
            foreach (Component component in original.components) copy.components.Add(component.CopyTo(copy));
            foreach (Component component in copy.components) Host.Send(component, "Awake");
            return copy;
        }
    }

    public class GameObject : Object {
        public string tag;
        public Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        readonly bool prefab;

        /// <summary>
        /// A new object in the loaded scene; a prefab, the host's template for Instantiate, stays out
        /// of it and its components get no Awake.
        /// </summary>
        public GameObject(string name, bool prefab = false) {
            this.name = name;
            this.prefab = prefab;
            if (!prefab) Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            if (!prefab) Host.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag);
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public Component GetComponent(string type) => gameObject.GetComponent(type);

        internal Component CopyTo(GameObject owner) {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component {
        internal bool started;
    }

    public class Transform {
        public Vector3 position;
    }

    public class SpriteRenderer : Component {
        public Sprite sprite;
    }

    /// <summary>Art is a blank placeholder that has only its name.</summary>
    public class Sprite : Object { }

    public class Texture2D : Object { }
}
