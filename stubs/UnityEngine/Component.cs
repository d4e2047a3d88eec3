// Stand-in for Unity's Component, Behaviour and MonoBehaviour: the parts a script reaches through,
// Invoke by name and coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go.transform; }
        }

        public string tag
        {
            get { return go.tag; }
            set { go.tag = value; }
        }

        internal override string GetName() { return go.name; }
        internal override void SetName(string value) { go.name = value; }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public void SendMessage(string methodName) { go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }

        public Rigidbody2D rigidbody2D { get { return go.rigidbody2D; } }
        public Collider2D collider2D { get { return go.collider2D; } }
        public Renderer renderer { get { return go.renderer; } }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (value && go != null && go.activeInHierarchy)
                    Scene.Wake(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Scene.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Scene.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Scene.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Scene.CancelInvoke(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Scene.CancelInvoke(this, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return Scene.IsInvoking(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
