// Stand-in for the Unity engine, which can't run here: the objects, components and scene graph
// that the scripts call, and no more.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.dying.Add((obj, Time.time + t));
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Engine.Instantiate(original, position, rotation);
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive)
        {
            return Engine.objects.Where(o => o.live && (includeInactive || o.activeInHierarchy)).SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // What the engine does to this component each frame after the scripts (moves).
        internal virtual void Tick() { }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        // In the scene, and not part of a prefab.
        public bool live
        {
            get { return !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.live); }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy)
                Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && live && activeInHierarchy)
                Engine.Wake(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            return Engine.Active().FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Engine.Active().FirstOrDefault(o => o.tag == tag);
        }

        // Only DontRequireReceiver is sent: a component without the method is passed over.
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (var component in components.ToArray())
            {
                var method = Engine.Method(component.GetType(), methodName);
                if (method != null)
                    Engine.Invoke(component, method, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
        }
    }

    public enum SendMessageOptions { DontRequireReceiver }
}
