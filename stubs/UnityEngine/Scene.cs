// Stand-in for Unity's player loop: the scene's objects, Awake/OnEnable/Start/Update/FixedUpdate/OnGUI,
// Invoke, coroutines, messages, destruction and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    internal static class Scene
    {
        private class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float time;
            public float rate;
        }

        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<GameObject> assets = new List<GameObject>();
        private static readonly List<Invocation> invokes = new List<Invocation>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static string pendingLevel;
        internal static AsyncOperation pendingAsync;
        internal static int frameCount;

        internal static void Register(GameObject go)
        {
            (go.inScene ? objects : assets).Add(go);
        }

        internal static List<GameObject> Objects()
        {
            return new List<GameObject>(objects);
        }

        internal static void Clear()
        {
            foreach (GameObject go in Objects())
                DestroyNow(go);
            foreach (GameObject go in assets)
                go.destroyed = true;
            assets.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            pendingLevel = null;
            pendingAsync = null;
        }

        // --- lifecycle ---

        internal static void Wake(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                Wake(c);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeInHierarchy)
                    Wake(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.destroyed || !mb.gameObject.activeInHierarchy)
                return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null, false);
            }
            if (mb.enabled && !mb.destroyed)
                Call(mb, "OnEnable", null, false);
        }

        internal static void Sleep(GameObject go)
        {
            // Only coroutines are dropped, and no OnDisable is sent, unlike Unity, which calls
            // OnDisable on behaviours that go inactive.
            coroutines.RemoveAll(co => !co.owner.gameObject.activeInHierarchy);
        }

        private static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if (mb != null && mb.enabled && mb.awoken)
                            list.Add(mb);
                    }
            return list;
        }

        private static void RunStarts()
        {
            List<MonoBehaviour> waiting;
            do
            {
                waiting = Running().FindAll(mb => !mb.started);
                foreach (MonoBehaviour mb in waiting)
                    if (!mb.started && mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed)
                    {
                        mb.started = true;
                        Call(mb, "Start", null, false);
                    }
            } while (waiting.Count > 0);
        }

        private static void CallAll(string method)
        {
            foreach (MonoBehaviour mb in Running())
                if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed)
                    Call(mb, method, null, false);
        }

        internal static void Frame()
        {
            frameCount++;
            Input.NextFrame();
            Time.deltaTime = Time.frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            RunStarts();
            if (Time.deltaTime > 0)
            {
                CallAll("FixedUpdate");
                foreach (GameObject go in Objects())
                {
                    Rigidbody2D body = go.rigidbody2D;
                    if (go.activeInHierarchy && body != null && !body.isKinematic)
                        go.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                }
            }
            RunStarts();
            // No LateUpdate pass follows Update here, unlike Unity's loop.
            CallAll("Update");
            RunInvokes();
            RunCoroutines();
            CallAll("OnGUI");
            EndOfFrame();
        }

        // --- reflection messages ---

        private static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            MethodInfo fallback = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Flags | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name)
                        continue;
                    int count = m.GetParameters().Length;
                    if (count == (withArg ? 1 : 0))
                        return m;
                    if (count == 0)
                        fallback = m;
                }
            return fallback;
        }

        internal static bool Call(MonoBehaviour mb, string name, object arg, bool withArg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, withArg);
            if (m == null)
                return false;
            object result;
            try
            {
                result = m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                // The method's exception propagates and ends the rest of the frame, whereas Unity
                // logs it and goes on with the other behaviours.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            IEnumerator routine = result as IEnumerator;
            if (routine != null)
                StartCoroutine(mb, routine);
            return true;
        }

        internal static void Send(GameObject go, string name, object arg, bool withArg)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.destroyed)
                    Call(mb, name, arg, withArg);
            }
        }

        // --- Invoke ---

        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
        {
            invokes.Add(new Invocation { target = target, method = method, time = Time.time + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(i => i.target == target && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return invokes.Exists(i => i.target == target && i.method == method);
        }

        private static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                while (invokes.Contains(i) && i.target != null && Time.time >= i.time - 0.0001f)
                {
                    if (i.rate < 0)
                        invokes.Remove(i);
                    else
                        i.time += Math.Max(i.rate, Time.frameTime);
                    Call(i.target, i.method, null, false);
                }
                if (i.target == null)
                    invokes.Remove(i);
            }
        }

        // --- coroutines ---

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        private static void Step(Coroutine co)
        {
            co.lastFrame = frameCount;
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch
            {
                co.done = true;
                coroutines.Remove(co);
                throw;
            }
            if (!more)
            {
                co.done = true;
                coroutines.Remove(co);
                return;
            }
            WaitForSeconds wait = co.routine.Current as WaitForSeconds;
            co.resumeAt = wait == null ? 0f : Time.time + wait.seconds;
        }

        private static bool Ready(Coroutine co)
        {
            if (co.owner == null || !co.owner.gameObject.activeInHierarchy)
                return false;
            object current = co.routine.Current;
            if (current is Coroutine)
                return ((Coroutine)current).done;
            if (current is AsyncOperation)
                return ((AsyncOperation)current).isDone;
            if (current is WaitForSeconds)
                return Time.time >= co.resumeAt - 0.0001f;
            return co.lastFrame < frameCount;
        }

        private static void RunCoroutines()
        {
            coroutines.RemoveAll(co => co.owner == null || !co.owner.gameObject.activeInHierarchy);
            foreach (Coroutine co in coroutines.ToArray())
                if (coroutines.Contains(co) && co.lastFrame < frameCount && Ready(co))
                    Step(co);
        }

        // --- destruction and levels ---

        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, t > 0 ? Time.time + t : -1f));
        }

        private static void EndOfFrame()
        {
            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
                if (d.Value <= Time.time + 0.0001f)
                {
                    destroys.Remove(d);
                    DestroyNow(d.Key);
                }
            if (pendingAsync != null)
                pendingAsync.Advance();
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                foreach (GameObject go in Objects())
                    if (!go.transform.root.gameObject.keepOnLoad)
                        DestroyNow(go);
                Application.loadedLevelName = level;
                Host.BuildLevel(level);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
                return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                Forget(c);
                return;
            }
            foreach (Transform child in go.transform.children.ToArray())
                DestroyNow(child.gameObject);
            if (go.transform.parent != null)
                go.transform.parent.children.Remove(go.transform);
            // Neither OnDisable nor OnDestroy is called on the destroyed behaviours, as Unity
            // would do.
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                Forget(c);
            }
            objects.Remove(go);
            assets.Remove(go);
        }

        private static void Forget(Component c)
        {
            invokes.RemoveAll(i => i.target == c);
            coroutines.RemoveAll(co => co.owner == c);
        }

        // --- Instantiate ---

        internal static GameObject Clone(GameObject source)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, null, map);
            clone.name = source.name + "(Clone)";
            foreach (Object o in map.Values)
                if (o is Component)
                    Remap((Component)o, map);
            if (clone.activeInHierarchy)
                Wake(clone);
            return clone;
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.SetActiveSilently(source.activeSelf);
            if (parent != null)
                copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                    continue;
                // A memberwise copy shares reference fields such as lists and arrays with the
                // original and also copies private unserialized fields, whereas Unity deep-copies
                // serialized data and does not copy unserialized fields.
                Component cc = (Component)c.ShallowCopy();
                MonoBehaviour mb = cc as MonoBehaviour;
                if (mb != null)
                {
                    mb.awoken = false;
                    mb.started = false;
                }
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Flags | BindingFlags.DeclaredOnly))
                {
                    Object value = f.GetValue(c) as Object;
                    Object mapped;
                    // Only fields that hold an Object directly are redirected into the clone;
                    // arrays and lists of objects keep pointing at the originals, whereas Unity
                    // remaps those as well.
                    if ((object)value != null && map.TryGetValue(value, out mapped))
                        f.SetValue(c, mapped);
                }
        }
    }
}
