// Stand-in for Unity's GameObject: components, tags, layers, active state and the scene look-ups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        internal bool keepOnLoad;
        private bool active = true;

        /// <summary>
        /// Any string can be assigned here, and a tag search with an unknown tag simply finds
        /// nothing, whereas Unity throws for a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            Attach(new Transform());
            Scene.Register(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!active || !inScene || destroyed)
                    return false;
                Transform parent = transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            bool before = activeInHierarchy;
            active = value;
            if (!before && activeInHierarchy)
                Scene.Wake(this);
            else if (before && !activeInHierarchy)
                Scene.Sleep(this);
        }

        internal void SetActiveSilently(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (activeInHierarchy)
                Scene.Wake(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            Component c = GetComponent(typeof(T));
            return c == null ? default(T) : (T)(object)c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed)
                    return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T && !c.destroyed)
                    found.Add((T)(object)c);
            return found.ToArray();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy)
                return;
            found.AddRange(GetComponents<T>());
            foreach (Transform child in transform.children)
                child.gameObject.Collect(found);
        }

        /// <summary>
        /// A message that no method answers is dropped silently, whereas Unity by default logs an
        /// error that the message has no receiver.
        /// </summary>
        public void SendMessage(string methodName)
        {
            Scene.Send(this, methodName, null, false);
        }

        public void SendMessage(string methodName, object value)
        {
            Scene.Send(this, methodName, value, true);
        }

        public Rigidbody2D rigidbody2D
        {
            get { return GetComponent<Rigidbody2D>(); }
        }

        public Collider2D collider2D
        {
            get { return GetComponent<Collider2D>(); }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        /// <summary>
        /// Names are compared whole, so a path with slashes finds nothing here, while Unity also
        /// accepts a hierarchy path.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Scene.Objects())
                if (go.activeInHierarchy && go.name == name)
                    return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in Scene.Objects())
                if (go.activeInHierarchy && go.tag == tag)
                    found.Add(go);
            return found.ToArray();
        }
    }
}
