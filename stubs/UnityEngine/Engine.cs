// Stand-in for Unity: the player loop that the host drives (scenes, frames, messages, coroutines, triggers, mouse).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static float frameLength = 0.02f;
        public static readonly List<KeyValuePair<string, Action>> buildList = new List<KeyValuePair<string, Action>>();
        public static bool quitRequested;
        internal static int activeScene = -1;

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static string pendingScene;
        static bool loading;
        static int frame;
        static GameObject hovered, pressed;

        // Scenes

        public static void Load(string name)
        {
            int index = buildList.FindIndex(s => s.Key == name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject g in roots.ToArray()) DestroyNow(g);
            behaviours.RemoveAll(b => !InScene(b.gameObject));
            routines.Clear();
            toDestroy.Clear();
            touching.Clear();
            hovered = pressed = null;
            activeScene = index;
            loading = true;
            try
            {
                buildList[index].Value();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject g in roots.ToArray()) WakeTree(g);
        }

        internal static void LoadScene(string name)
        {
            pendingScene = name;
        }

        /// <summary>Takes an object out of the scene, as a prefab asset: it gets no messages until it is instantiated.</summary>
        public static void Prefab(GameObject g)
        {
            RemoveRoot(g);
        }

        internal static void AddRoot(GameObject g)
        {
            if (!roots.Contains(g)) roots.Add(g);
            g.sceneRoot = true;
        }

        internal static void RemoveRoot(GameObject g)
        {
            roots.Remove(g);
            g.sceneRoot = false;
        }

        internal static bool InScene(GameObject g)
        {
            Transform t = g.transform;
            while (t.parent != null) t = t.parent;
            return t.gameObject.sceneRoot && !g.destroyed;
        }

        public static IEnumerable<GameObject> SceneObjects()
        {
            return roots.ToArray().SelectMany(Tree);
        }

        static IEnumerable<GameObject> Tree(GameObject g)
        {
            return new[] { g }.Concat(g.transform.children.ToArray().SelectMany(c => Tree(c.gameObject)));
        }

        public static string PathOf(GameObject g)
        {
            return g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;
        }

        // Frames

        public static void Frame()
        {
            frame++;
            // Time.deltaTime is a fixed step of frameLength scaled by Time.timeScale, so 0.02 at
            // scale 1, unlike Unity, which measures the real time between frames.
            Time.deltaTime = frameLength * Time.timeScale;
            MonoBehaviour[] list = behaviours.ToArray();
            foreach (MonoBehaviour b in list)
            {
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    if (Call(b, "Start", null) is IEnumerator routine) StartCoroutine(b, routine);
                }
            }
            // Only Start, Update and LateUpdate are sent each frame, unlike Unity, which also
            // calls FixedUpdate, a message this loop never sends.
            foreach (MonoBehaviour b in list)
                if (Live(b) && b.started) Call(b, "Update", null);
            foreach (Coroutine r in routines.ToArray())
            {
                if (r.done || !r.owner || (!r.invoke && !r.owner.gameObject.activeInHierarchy))
                {
                    routines.Remove(r);
                    continue;
                }
                if (r.frame == frame) continue;
                if (r.wait is WaitForSeconds)
                {
                    r.waitLeft -= Time.deltaTime;
                    if (r.waitLeft > 0f) continue;
                }
                else if (r.wait is CustomYieldInstruction c && c.keepWaiting) continue;
                Step(r);
                if (r.done) routines.Remove(r);
            }
            foreach (MonoBehaviour b in list)
                if (Live(b) && b.started) Call(b, "LateUpdate", null);
            Triggers();
            foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
            toDestroy.Clear();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.awoken && b.isActiveAndEnabled && InScene(b.gameObject);
        }

        // Messages

        internal static object Call(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
                return null;
            }
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        internal static void LogException(Exception e)
        {
            // Only the first line of the stack trace is logged, unlike Unity, which logs the whole
            // trace of an exception thrown inside a message.
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n').FirstOrDefault());
        }

        static void SendTo(GameObject g, string name, object arg)
        {
            if (!g || !g.activeInHierarchy) return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
                if (!b.destroyed) Call(b, name, arg);
        }

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            behaviours.Add(b);
            if (!loading && InScene(c.gameObject) && c.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
            if (b.enabled && !b.onEnabled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.onEnabled = true;
                Call(b, "OnEnable", null);
            }
        }

        static void WakeTree(GameObject g)
        {
            if (g.destroyed || !g.activeInHierarchy) return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) Wake(b);
            foreach (Transform child in g.transform.children.ToArray()) WakeTree(child.gameObject);
        }

        static void SleepTree(GameObject g)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) SetEnabled(b, false);
            foreach (Transform child in g.transform.children.ToArray()) SleepTree(child.gameObject);
        }

        internal static void ActiveChanged(GameObject g)
        {
            if (loading || !InScene(g)) return;
            if (g.activeInHierarchy) WakeTree(g);
            else SleepTree(g);
        }

        internal static void SetEnabled(Behaviour behaviour, bool value)
        {
            if (!(behaviour is MonoBehaviour b) || b.onEnabled == value) return;
            if (value && !b.awoken) return;
            b.onEnabled = value;
            if (!value) routines.RemoveAll(r => r.owner == b && !r.invoke && !b.gameObject.activeInHierarchy);
            Call(b, value ? "OnEnable" : "OnDisable", null);
        }

        // Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Coroutine { owner = owner };
            r.stack.Push(routine);
            Step(r);
            if (!r.done) routines.Add(r);
            return r;
        }

        static void Step(Coroutine r)
        {
            while (true)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    LogException(e);
                    r.done = true;
                    return;
                }
                if (!more)
                {
                    r.stack.Pop();
                    if (r.stack.Count == 0)
                    {
                        r.done = true;
                        return;
                    }
                    continue;
                }
                if (top.Current is IEnumerator inner)
                {
                    r.stack.Push(inner);
                    continue;
                }
                // Any yielded value that is not an IEnumerator, a WaitForSeconds or a
                // CustomYieldInstruction, such as a Coroutine, only waits until the next frame.
                // Unity instead waits for a yielded Coroutine to finish.
                r.wait = top.Current;
                r.waitLeft = r.wait is WaitForSeconds w ? w.seconds : 0f;
                r.frame = frame;
                return;
            }
        }

        // Destroy and Instantiate

        internal static void Destroy(Object o, bool immediate)
        {
            if (immediate) DestroyNow(o);
            else toDestroy.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy && InScene(g)) SleepTree(g);
                foreach (GameObject d in Tree(g).ToArray())
                {
                    foreach (Component c in d.components.ToArray()) DestroyComponent(c);
                    d.destroyed = true;
                }
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
                else RemoveRoot(g);
            }
            else if (o is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                SetEnabled(b, false);
                if (b.awoken) Call(b, "OnDestroy", null);
                behaviours.Remove(b);
                routines.RemoveAll(r => r.owner == b);
            }
            c.destroyed = true;
        }

        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, null, map);
            clone.name = source.name + "(Clone)";
            clone.transform.localPosition = position;
            clone.transform.localRotation = rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
            if (!loading) WakeTree(clone);
            return clone;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            g.tag = source.tag;
            g.SetActive(source.activeSelf);
            map[source] = g;
            map[source.transform] = g.transform;
            if (parent != null) g.transform.SetParent(parent, false);
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform rect)
            {
                ((RectTransform)g.transform).anchoredPosition = rect.anchoredPosition;
                ((RectTransform)g.transform).sizeDelta = rect.sizeDelta;
            }
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = g;
                g.components.Add(copy);
                if (copy is MonoBehaviour b) behaviours.Add(b);
                if (c is Behaviour e) ((Behaviour)copy).isEnabled = e.enabled;
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children.ToArray()) CloneTree(child.gameObject, g.transform, map);
            return g;
        }

        static void CopyFields(Object source, Object copy, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    f.SetValue(copy, Remap(f.GetValue(source), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            // Values that are neither Objects nor lists, such as instances of serializable
            // classes, are shared by reference between source and clone, unlike Unity's
            // Instantiate, which gives the clone its own copy of such fields.
            if (!(value is IList list) || !(value is Array || value.GetType().IsGenericType)) return value;
            IList copy = value is Array a ? Array.CreateInstance(a.GetType().GetElementType(), a.Length) : (IList)Activator.CreateInstance(value.GetType());
            for (int i = 0; i < list.Count; i++)
            {
                if (copy is Array) copy[i] = Remap(list[i], map);
                else copy.Add(Remap(list[i], map));
            }
            return copy;
        }

        // Physics and input

        static void Triggers()
        {
            List<Collider> colliders = SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Overlap is a sphere test on world positions using each radius, and a trigger
                    // on either side is enough, unlike Unity, which tests the real collider shapes
                    // and needs a Rigidbody on one of them.
                    if ((!a.isTrigger && !b.isTrigger) || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    now.Add((b, a));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            }
            touching = now;
            // Only OnTriggerEnter is sent, unlike Unity, which also sends OnTriggerStay while a
            // pair overlaps and OnTriggerExit when it separates.
            foreach ((Collider a, Collider b) in entered)
            {
                if (a) SendTo(a.gameObject, "OnTriggerEnter", b);
                if (b) SendTo(b.gameObject, "OnTriggerEnter", a);
            }
        }

        /// <summary>
        /// Only enter, exit, down and up messages are sent, unlike Unity, which also sends
        /// OnMouseOver and OnMouseDrag every frame and OnMouseUpAsButton.
        /// </summary>
        public static void PointerOver(GameObject g)
        {
            if (hovered == g) return;
            if (hovered) SendTo(hovered, "OnMouseExit", null);
            hovered = g;
            if (g) SendTo(g, "OnMouseEnter", null);
        }

        public static void PointerDown()
        {
            pressed = hovered;
            if (pressed) SendTo(pressed, "OnMouseDown", null);
        }

        public static void PointerUp()
        {
            if (pressed) SendTo(pressed, "OnMouseUp", null);
            pressed = null;
        }
    }
}
