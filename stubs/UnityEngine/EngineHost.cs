// Stand-in for the Unity engine's player loop, and the host's handle on it: scenes registered by
// name in build order, frames stepped one at a time in Unity's order, messages found by name,
// coroutines, invokes, deferred destroys and scene loads, and the input, clicks and triggers a
// player or the physics engine would give.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>Seconds of game time in one frame at timeScale 1.</summary>
        public const float FrameTime = 0.02f;

        /// <summary>Where logged lines go; the example prints them.</summary>
        public static Action<string> Output = Console.WriteLine;

        /// <summary>Every line logged since the last Reset, for tests to read.</summary>
        public static readonly List<string> Logged = new List<string>();

        /// <summary>What GUI.Box and GUI.Label showed in the last OnGUI pass.</summary>
        public static readonly List<string> GuiShown = new List<string>();

        internal static event Action OnFrame;

        static readonly List<GameObject> live = new List<GameObject>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<KeyValuePair<GameObject, GameObject>> contacts = new List<KeyValuePair<GameObject, GameObject>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<string> guiClicks = new HashSet<string>();
        static int building;
        static int pendingScene = -1;
        internal static int sceneIndex = -1;

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
            public float repeat;
            public int frame;
        }

        public static string ActiveScene { get { return sceneIndex < 0 ? "" : scenes[sceneIndex].Key; } }

        /// <summary>Adds a scene to the build, after those already added; build runs on each load.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>Makes original a prefab that Resources.Load(name) gives.</summary>
        public static void AddResource(string name, GameObject original)
        {
            resources[name] = MakePrefab(original);
        }

        /// <summary>Takes an object out of the scene: it gets no messages and only its copies play.</summary>
        public static GameObject MakePrefab(GameObject original)
        {
            foreach (GameObject go in Hierarchy(original))
            {
                go.isPrefab = true;
                live.Remove(go);
            }
            return original;
        }

        internal static Object LoadResource(string name)
        {
            Object o;
            return resources.TryGetValue(name, out o) ? o : null;
        }

        /// <summary>Forgets every scene, object, resource, key and log line, and sets time back to 0.</summary>
        public static void Reset()
        {
            foreach (GameObject go in live.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null) DestroyNow(go, true);
            }
            live.Clear();
            scenes.Clear();
            resources.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            contacts.Clear();
            keys.Clear();
            guiClicks.Clear();
            Logged.Clear();
            GuiShown.Clear();
            OnFrame = null;
            pendingScene = -1;
            sceneIndex = -1;
            Time.Reset();
            AudioListener.volume = 1f;
        }

        /// <summary>Loads a scene at once, as the engine does at start.</summary>
        public static void LoadScene(string name)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0) throw new ArgumentException("No scene " + name);
            Load(index);
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            Time.frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            RunStarts();
            // FixedUpdate runs exactly once a frame, whatever timeScale or fixedDeltaTime is.
            // Unity runs as many fixed steps as the game time covers, and none at all while
            // timeScale is 0.
            SendAll("FixedUpdate");
            foreach (KeyValuePair<GameObject, GameObject> c in contacts.ToArray())
            {
                if (c.Key == null || c.Value == null) contacts.Remove(c);
                else Touch(c.Key, c.Value, "OnTriggerStay");
            }
            RunStarts();
            SendAll("Update");
            foreach (GameObject go in live.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is Behaviour b && b.enabled && go.activeInHierarchy) Call(() => b.EngineUpdate());
                }
            }
            if (OnFrame != null) Call(OnFrame);
            RunCoroutines(false);
            RunInvokes();
            SendAll("LateUpdate");
            GuiShown.Clear();
            SendAll("OnGUI");
            guiClicks.Clear();
            RunCoroutines(true);
            RunDestroys();
            keys.Clear();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                Load(index);
                // The new scene's first frame starts it before the player sees it.
                RunStarts();
            }
        }

        /// <summary>Runs frames for that many seconds of real time; game time goes by at timeScale.</summary>
        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--) Step();
        }

        /// <summary>Holds a key down during the next frame.</summary>
        public static void PressKey(KeyCode key) { keys.Add(key); }

        /// <summary>Clicks an IMGUI button with that label during the next frame.</summary>
        public static void ClickGui(string label) { guiClicks.Add(label); }

        // Input and physics come inside a frame, after the Starts due, so what they reach has started.

        /// <summary>Presses a UI button as the event system would: only when it is active and interactable.</summary>
        public static bool Click(Button button)
        {
            RunStarts();
            if (button == null || !button.gameObject.activeInHierarchy || !button.enabled || !button.interactable) return false;
            Call(() => button.onClick.Invoke());
            return true;
        }

        /// <summary>a walks into the trigger b: both get OnTriggerEnter with the other's collider.</summary>
        public static void EnterTrigger(GameObject a, GameObject b)
        {
            RunStarts();
            if (Touch(a, b, "OnTriggerEnter")) contacts.Add(new KeyValuePair<GameObject, GameObject>(a, b));
        }

        /// <summary>a walks out of the trigger b: as in Unity, only a pair that entered and hasn't left gets OnTriggerExit. False when it wasn't inside.</summary>
        public static bool ExitTrigger(GameObject a, GameObject b)
        {
            if (contacts.RemoveAll(c => c.Key == a && c.Value == b || c.Key == b && c.Value == a) == 0) return false;
            RunStarts();
            Touch(a, b, "OnTriggerExit");
            return true;
        }

        /// <summary>a and b collide: both get OnCollisionEnter.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            RunStarts();
            // No Rigidbody is needed and isTrigger isn't checked. Unity sends OnCollisionEnter
            // only between non-trigger colliders when one of them has a non-kinematic Rigidbody.
            SendTo(a, "OnCollisionEnter", new Collision(b));
            SendTo(b, "OnCollisionEnter", new Collision(a));
        }

        /// <summary>Both get the message when both are active with their colliders enabled, as the physics engine would.</summary>
        static bool Touch(GameObject a, GameObject b, string message)
        {
            // No Rigidbody is needed and isTrigger isn't checked. Unity sends trigger messages
            // only when one collider of the pair is a trigger and one object has a Rigidbody.
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (ca == null || cb == null) throw new ArgumentException("Triggers need a collider on both objects");
            if (!ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return false;
            SendTo(a, message, cb);
            SendTo(b, message, ca);
            return true;
        }

        static void SendTo(GameObject go, string message, object arg)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && go.activeInHierarchy) Send(mb, message, arg);
            }
        }

        internal static void Register(GameObject go) { live.Add(go); }

        /// <summary>Every object in the scene, active or not, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects() { return live.ToArray(); }

        internal static IEnumerable<Collider> LiveColliders()
        {
            foreach (GameObject go in live.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is Collider col && col.enabled) yield return col;
                }
            }
        }

        static List<GameObject> Hierarchy(GameObject root)
        {
            List<GameObject> all = new List<GameObject> { root };
            for (int i = 0; i < all.Count; i++)
            {
                foreach (Transform t in all[i].transform.children) all.Add(t.gameObject);
            }
            return all;
        }

        static void Load(int index)
        {
            foreach (GameObject go in live.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null && !go.keptOnLoad) DestroyNow(go, true);
            }
            contacts.Clear();
            destroys.Clear();
            sceneIndex = index;
            int before = live.Count;
            building++;
            try { scenes[index].Value(); }
            finally { building--; }
            foreach (GameObject go in live.ToArray())
            {
                if (go.activeInHierarchy) Wake(go);
            }
            foreach (GameObject go in live.ToArray()) SendTo(go, "OnLevelWasLoaded", index);
        }

        internal static void RequestLoad(string name)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            pendingScene = index;
        }

        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Scene with build index: " + index + " couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            pendingScene = index;
        }

        static void Wake(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.awoken && go.activeInHierarchy)
                {
                    mb.awoken = true;
                    Send(mb, "Awake");
                    if (mb.enabled && go.activeInHierarchy) Send(mb, "OnEnable");
                }
                else if (c is AudioSource source && go.activeInHierarchy) source.Awoken();
            }
        }

        internal static void ActivationChanged(GameObject root, bool active)
        {
            if (building > 0 || root.isPrefab) return;
            HashSet<GameObject> reached = new HashSet<GameObject>();
            foreach (GameObject go in Hierarchy(root))
            {
                // Only what was or becomes active with root: below an inactive child nothing changes.
                if (go != root && !(go.selfActive && reached.Contains(go.tf.parentTransform.owner))) continue;
                reached.Add(go);
                if (active)
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is AudioSource source) source.Awoken();
                        if (!(c is MonoBehaviour mb)) continue;
                        if (!mb.awoken)
                        {
                            mb.awoken = true;
                            Send(mb, "Awake");
                        }
                        if (mb.enabled) Send(mb, "OnEnable");
                    }
                }
                else
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is MonoBehaviour mb && mb.awoken && mb.enabled) Send(mb, "OnDisable");
                    }
                }
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (building > 0 || c.gameObject.isPrefab || !(c is MonoBehaviour mb) || !c.gameObject.activeInHierarchy) return;
            mb.awoken = true;
            Send(mb, "Awake");
            if (mb.enabled) Send(mb, "OnEnable");
        }

        static void RunStarts()
        {
            bool again = true;
            while (again)
            {
                again = false;
                foreach (GameObject go in live.ToArray())
                {
                    foreach (Component c in go.components.ToArray())
                    {
                        if (c is MonoBehaviour mb && mb.awoken && !mb.started && mb.enabled && go.activeInHierarchy)
                        {
                            mb.started = true;
                            again = true;
                            Send(mb, "Start");
                        }
                    }
                }
            }
        }

        static void SendAll(string message)
        {
            foreach (GameObject go in live.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.started && mb.enabled && go.activeInHierarchy && !mb.destroyed) Send(mb, message);
                }
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            string key = type.FullName + "." + name + "/" + parameters;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // The parameter count must match exactly. So a message declared with fewer
                    // parameters, such as OnCollisionEnter without its Collision, which Unity
                    // accepts and calls, is never called here.
                    if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
                }
            }
            methods[key] = found;
            return found;
        }

        /// <summary>Sends an engine message to a script if it has a method of that name, as Unity does.</summary>
        internal static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), message, args.Length);
            if (m == null) return;
            Call(() => m.Invoke(mb, args));
        }

        static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return co;
            }
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
                    co.stack.Clear();
                    break;
                }
                if (!more)
                {
                    co.stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.resumeFrame = Time.frameCount + 1;
                co.endOfFrame = y is WaitForEndOfFrame;
                co.resumeTime = y is WaitForSeconds w ? Time.time + w.seconds : 0f;
                return;
            }
            co.done = true;
            coroutines.Remove(co);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(co);
                    continue;
                }
                if (co.endOfFrame != endOfFrame) continue;
                if (!endOfFrame && (Time.frameCount < co.resumeFrame || Time.time < co.resumeTime - 1e-5f)) continue;
                Advance(co);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner == (object)owner) { co.done = true; coroutines.Remove(co); }
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + time, repeat = repeat, frame = Time.frameCount });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (Invocation inv in invokes.ToArray())
            {
                if (!invokes.Contains(inv)) continue;
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (Time.frameCount <= inv.frame || Time.time < inv.time - 1e-5f) continue;
                if (inv.repeat > 0f) inv.time += inv.repeat;
                else invokes.Remove(inv);
                Send(inv.owner, inv.method);
            }
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
            {
                if (Time.time < d.Value - 1e-5f) continue;
                destroys.Remove(d);
                if (d.Key.destroyed) continue;
                if (d.Key is GameObject go) DestroyNow(go, true);
                else if (d.Key is Component c && !(c is Transform)) RemoveComponent(c);
            }
        }

        static void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken && mb.enabled && c.gameObject.activeInHierarchy) Send(mb, "OnDisable");
            c.gameObject.components.Remove(c);
            c.destroyed = true;
        }

        static void DestroyNow(GameObject root, bool messages)
        {
            // Enabled, awoken scripts get OnDisable, but no script ever gets OnDestroy, neither
            // here nor in RemoveComponent. Unity calls OnDestroy on each awoken script of a
            // destroyed object or component.
            if (messages && root.activeInHierarchy) ActivationChanged(root, false);
            foreach (GameObject go in Hierarchy(root))
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
                live.Remove(go);
            }
            if (root.tf.parentTransform != null) root.tf.parentTransform.children.Remove(root.tf);
        }

        /// <summary>Copies an object with its children and components; references inside the original point at the copies.</summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> copies = new List<Component>();
            building++;
            GameObject copy;
            try
            {
                copy = CopyTree(source, null, map, copies);
                copy.name = source.name + "(Clone)";
                foreach (Component c in copies) Remap(c, map);
            }
            finally { building--; }
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (building == 0 && copy.activeInHierarchy)
            {
                foreach (GameObject go in Hierarchy(copy))
                {
                    if (go.activeInHierarchy) Wake(go);
                }
            }
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> copies)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            go.selfActive = source.selfActive;
            map[source] = go;
            Transform t = source.transform is RectTransform ? new RectTransform { anchoredPosition = ((RectTransform)source.transform).anchoredPosition } : new Transform();
            t.owner = go;
            go.components[0] = t;
            go.tf = t;
            map[source.transform] = t;
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone copies every instance field, private and non-serialized ones
                // included. Unity's Instantiate copies only serialized fields and leaves the
                // others at their initializer values.
                Component cc = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                cc.owner = go;
                if (cc is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
                go.components.Add(cc);
                map[c] = cc;
                copies.Add(cc);
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, t, map, copies);
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    Object mapped;
                    if (v is Object o && map.TryGetValue(o, out mapped)) f.SetValue(c, mapped);
                    else if (v is Array a)
                    {
                        Array copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out mapped)) copy.SetValue(mapped, i);
                        }
                        f.SetValue(c, copy);
                    }
                    else if (v is IDictionary) f.SetValue(c, Activator.CreateInstance(v.GetType(), v));
                    else if (v is IList list && v.GetType().IsGenericType)
                    {
                        IList copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out mapped) ? mapped : e);
                        f.SetValue(c, copy);
                    }
                }
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = EngineHost.FrameTime;

        internal static void Reset()
        {
            deltaTime = 0f;
            time = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }
}
