// Stand-in for the game engine's player loop (UnityEngine): frames, script messages, Invoke,
// coroutines, destroys, Instantiate, scenes and reported contacts. The host (examples/Host) and the
// tests drive it through the public members of Engine; nothing is drawn or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Builds scene n (its objects, prefabs and data); set by the host.</summary>
        public static Action<int> SceneBuilder;
        /// <summary>Told of each scene load, with its build index.</summary>
        public static Action<int> SceneLoaded;
        /// <summary>Every exception thrown inside a message, as the engine's console would list it.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static int LoadedScene = -1;
        /// <summary>
        /// Every frame advances game time by exactly this step, times Time.timeScale, however much
        /// real time has passed; in Unity, deltaTime follows the real frame time.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool loading;
        static int pendingLoad = -1;
        static float fixedAccumulator;

        class InvokeCall
        {
            public MonoBehaviour owner;
            public string name;
            public float due, repeat;
        }

        /// <summary>Ends everything: objects, timers, time and input, as at a fresh start of the game.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray()) DestroyNow(go);
            roots.Clear(); scripts.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); Errors.Clear();
            LoadedScene = -1; pendingLoad = -1; fixedAccumulator = 0f;
            Time.Reset();
            Input.Reset();
            Application.Reset();
        }

        // ---- scenes ----

        /// <summary>Ends every object of the current scene and builds scene index in its place.</summary>
        public static void Load(int index)
        {
            // Loading happens at once inside this call: the old roots are destroyed and the new
            // scene is built before it returns. Unity's SceneManager.LoadScene finishes on the
            // next frame; LoadAtFrameEnd defers a load to the end of Frame instead.
            foreach (GameObject go in roots.ToArray()) DestroyNow(go);
            destroys.RemoveAll(d => d.Key.destroyed);
            LoadedScene = index;
            loading = true;
            try { if (SceneBuilder != null) SceneBuilder(index); }
            finally { loading = false; }
            foreach (GameObject go in roots.ToArray()) Activated(go);
            if (SceneLoaded != null) SceneLoaded(index);
        }
        internal static void LoadAtFrameEnd(int index) { pendingLoad = index; }

        /// <summary>Keeps the object out of the scene as a prefab: its scripts never run and Find never sees it.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            roots.Remove(go);
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true)) scripts.Remove(mb);
            return go;
        }

        internal static void AddRoot(GameObject go) { if (!go.isPrefab) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        /// <summary>The active objects of the loaded scene, parents before children.</summary>
        public static IEnumerable<GameObject> ActiveObjects()
        {
            foreach (GameObject go in roots.ToArray())
                foreach (GameObject found in ActiveTree(go))
                    yield return found;
        }
        static IEnumerable<GameObject> ActiveTree(GameObject go)
        {
            if (go.destroyed || !go.selfActive) yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject found in ActiveTree(child.gameObject))
                    yield return found;
        }

        // ---- lifecycle ----

        internal static void Added(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            scripts.Add(mb);
            if (!loading && c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.isEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static void Activated(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (GameObject g in ActiveTree(go))
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour && !c.destroyed) Wake((MonoBehaviour)c);
        }

        internal static void Deactivating(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (GameObject g in ActiveTree(go))
                foreach (Component c in g.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null) continue;
                    coroutines.RemoveAll(co => co.owner == mb);
                    if (mb.awoken && mb.isEnabled) Call(mb, "OnDisable");
                }
        }

        internal static void HierarchyMoved(GameObject go, bool wasActive)
        {
            if (!wasActive) Activated(go);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || loading || !b.gameObject.activeInHierarchy) return;
            if (!mb.awoken) { Wake(mb); return; }
            Call(mb, b.isEnabled ? "OnEnable" : "OnDisable");
        }

        // ---- frames ----

        /// <summary>Runs game time forward by the given seconds, frame by frame.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            // The loop stops early once Application.Quit was called, because in this stub Quit
            // only sets a flag and ends nothing.
            for (int i = 0; i < frames && !Application.quitRequested; i++) Frame();
        }

        public static void Frame()
        {
            Input.BeginFrame();
            float dt = FrameTime * Time.timeScale;
            Time.frameCount++;
            Starts();
            fixedAccumulator += dt;
            // Because every frame has the same length, the count of fixed steps follows a fixed
            // pattern, unlike Unity's. With 1/60 s frames and a 0.02 s fixed step, frame 1 leaves
            // 0.0167 and runs no FixedUpdate. Frame 2 reaches 0.0333, runs one and leaves 0.0133.
            // Frames 3 to 6 also run one each, and the tolerance lets 0.02 count in frame 6, so
            // five FixedUpdates run in every six frames.
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
            }
            Time.deltaTime = dt;
            Time.time += dt;
            Starts();
            Broadcast("Update");
            RunInvokes();
            RunCoroutines();
            Broadcast("LateUpdate");
            Destroys();
            Input.EndFrame();
            if (pendingLoad >= 0)
            {
                int n = pendingLoad;
                pendingLoad = -1;
                Load(n);
            }
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.awoken && mb.isEnabled && mb.gameObject.activeInHierarchy;
        }

        static void Starts()
        {
            foreach (MonoBehaviour mb in scripts.ToArray())
            {
                if (mb.started || !Runs(mb)) continue;
                mb.started = true;
                MethodInfo m = Find(mb.GetType(), "Start", 0);
                if (m == null) continue;
                object result = Call(mb, m, null);
                if (result is IEnumerator) StartCoroutine(mb, (IEnumerator)result, null);
            }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in scripts.ToArray())
            {
                if (!mb.started || !Runs(mb)) continue;
                MethodInfo m = Find(mb.GetType(), message, 0);
                if (m != null) Call(mb, m, null);
            }
        }

        static void Destroys()
        {
            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
            {
                if (d.Value > Time.time) continue;
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
        }

        // ---- messages ----

        internal static MethodInfo Find(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
            methods[key] = found;
            return found;
        }

        static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Find(mb.GetType(), name, 0);
            if (m != null) Call(mb, m, null);
        }

        static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return null;
        }

        /// <summary>An exception inside a message is reported and the frame goes on, as the engine's console does.</summary>
        public static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        /// <summary>Sends a message to the enabled scripts of an active object, with one argument or none.</summary>
        public static void Send(GameObject go, string message, object arg = null)
        {
            if (go == null || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || !Runs(mb) || !go.activeInHierarchy) continue;
                MethodInfo m = Find(mb.GetType(), message, 1);
                if (m != null && arg != null) Call(mb, m, new[] { arg });
                else if ((m = Find(mb.GetType(), message, 0)) != null) Call(mb, m, null);
            }
        }

        /// <summary>
        /// A contact between two colliders, as physics would report it: trigger messages when either
        /// is a trigger, else collision messages, to both objects (and to a parent that carries the
        /// collider's rigidbody). phase is "Enter", "Stay" or "Exit". Physics runs after the Start of
        /// every object made before it, so those Starts run first.
        /// </summary>
        public static void Contact(Collider a, Collider b, string phase = "Enter")
        {
            // Physics never finds contacts here; they happen only when this is called. Nothing
            // checks that either collider is enabled or that one of them has a rigidbody, which
            // Unity needs before it reports trigger or collision messages.
            Starts();
            bool trigger = a.isTrigger || b.isTrigger;
            Deliver(a, b, trigger, phase);
            Deliver(b, a, trigger, phase);
        }
        static void Deliver(Collider self, Collider other, bool trigger, string phase)
        {
            object arg = trigger ? (object)other : new Collision(other);
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
            Send(self.gameObject, message, arg);
            Rigidbody body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) Send(body.gameObject, message, arg);
        }

        // ---- Invoke ----

        internal static void Invoke(MonoBehaviour mb, string name, float time, float repeat)
        {
            if (Find(mb.GetType(), name, 0) == null)
            {
                Console.Error.WriteLine("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            invokes.Add(new InvokeCall { owner = mb, name = name, due = Time.time + Math.Max(0f, time), repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string name)
        {
            invokes.RemoveAll(i => i.owner == (object)mb && (name == null || i.name == name));
        }
        internal static bool IsInvoking(MonoBehaviour mb, string name)
        {
            return invokes.Exists(i => i.owner == (object)mb && (name == null || i.name == name));
        }
        static void RunInvokes()
        {
            List<InvokeCall> due = invokes.FindAll(i => i.due <= Time.time + 1e-5f);
            due.Sort((x, y) => x.due.CompareTo(y.due));
            foreach (InvokeCall call in due)
            {
                if (!invokes.Contains(call)) continue;
                if (call.owner.destroyed) { invokes.Remove(call); continue; }
                if (call.repeat > 0f) call.due += call.repeat;
                else invokes.Remove(call);
                Call(call.owner, Find(call.owner.GetType(), call.name, 0), null);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
        {
            if (!mb.gameObject.activeInHierarchy)
            {
                Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                return null;
            }
            if (routine == null)
            {
                MethodInfo m = Find(mb.GetType(), name, 0);
                routine = m == null ? null : Call(mb, m, null) as IEnumerator;
                if (routine == null) return null;
            }
            Coroutine co = new Coroutine { owner = mb, name = name };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour mb, string name)
        {
            foreach (Coroutine co in coroutines.FindAll(c => c.owner == (object)mb && c.name == name))
            {
                co.done = true;
                coroutines.Remove(co);
            }
        }
        static void Step(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); more = false; co.stack.Clear(); }
                if (!more) { if (co.stack.Count > 0) co.stack.Pop(); continue; }
                object y = top.Current;
                co.resumeFrame = Time.frameCount + 1;
                co.resumeAt = 0f;
                co.waitingFor = null;
                if (y is WaitForSeconds) { co.resumeAt = Time.time + ((WaitForSeconds)y).seconds; return; }
                if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
                if (y is Coroutine) { co.waitingFor = (Coroutine)y; return; }
                // Any other yielded value resumes on the next frame after its Update, whatever its
                // type, where Unity gives its other yield instructions, such as waiting for the
                // end of the frame, their own timing.
                return;
            }
            co.done = true;
            coroutines.Remove(co);
        }
        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; coroutines.Remove(co); continue; }
                if (co.waitingFor != null && !co.waitingFor.done) continue;
                if (Time.frameCount >= co.resumeFrame && Time.time >= co.resumeAt - 1e-6f) Step(co);
            }
        }

        // ---- destroy ----

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            destroys.Add(new KeyValuePair<Object, float>(obj, t > 0f ? Time.time + t : float.MinValue));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) Deactivating(go);
                foreach (GameObject g in new List<GameObject>(AllTree(go)))
                {
                    foreach (Component c in g.components.ToArray()) Ended(c);
                    g.destroyed = true;
                }
                Transform p = go.transform.parent;
                if (p != null) p.children.Remove(go.transform);
                else roots.Remove(go);
                return;
            }
            Component comp = obj as Component;
            // Destroying a Transform is silently ignored here, while Unity refuses it with an
            // error in the console, and nothing is added to Errors.
            if (comp == null || comp is Transform) return;
            MonoBehaviour mb = comp as MonoBehaviour;
            if (mb != null && mb.awoken && mb.isEnabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
            Ended(comp);
            comp.gameObject.components.Remove(comp);
        }
        static void Ended(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
                scripts.Remove(mb);
                invokes.RemoveAll(i => i.owner == (object)mb);
                coroutines.RemoveAll(co => co.owner == (object)mb);
            }
            c.destroyed = true;
        }
        static IEnumerable<GameObject> AllTree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in AllTree(child.gameObject))
                    yield return g;
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            Component comp = original as Component;
            GameObject source = comp != null ? comp.gameObject : (GameObject)original;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<GameObject> made = new List<GameObject>();
            GameObject copy = CloneTree(source, map, made);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            if (parent != null) copy.transform.SetParent(parent, false);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (GameObject g in made)
                foreach (Component c in g.components)
                    if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
            Activated(copy);
            return comp != null ? (Object)map[comp] : copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<GameObject> made)
        {
            GameObject copy = new GameObject(source.name);
            made.Add(copy);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.selfActive = source.selfActive;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cg = CloneTree(child.gameObject, map, made);
                roots.Remove(cg);
                cg.transform.parentTransform = copy.transform;
                copy.transform.children.Add(cg.transform);
            }
            return copy;
        }

        static readonly HashSet<string> structural = new HashSet<string> { "destroyed", "owner", "awoken", "started", "parentTransform", "children", "objectName" };

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                // A type in any namespace counts as an engine type and has every field copied,
                // private ones included. A type in no namespace, like the game's scripts, has only
                // its public or [SerializeField] fields copied, roughly as Unity serializes them.
                bool engineType = t.Namespace != null;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (structural.Contains(f.Name) || f.IsNotSerialized || f.IsInitOnly) continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    // Unlike Unity's serialized copy, a field whose type Unity would not
                    // serialize, such as a Dictionary, a delegate or a plain class, is still
                    // copied. Unless it is an array, a generic list or an object inside the cloned
                    // tree, the same instance ends up shared between the original and the clone.
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            object mapped;
            if (map.TryGetValue(value, out mapped)) return mapped;
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
