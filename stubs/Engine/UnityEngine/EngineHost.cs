// Stand-in for the Unity engine's player loop: scenes, frames, life cycle, coroutines, and the text "screen".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class SceneSetup
    {
        public Type[] Roots;
        public Action<GameObject[]> Setup;
    }

    // A label or text that the text screen shows.
    public interface IHostText
    {
        string HostText { get; }
    }

    // A control that the host can tap or type into.
    public interface IHostControl : IHostText
    {
        void HostTap();
        void HostType(string text);
    }

    public static class EngineHost
    {
        public static Dictionary<string, SceneSetup> Scenes = new Dictionary<string, SceneSetup>();
        public static string ResourcesPath = "Resources";
        public static string DataPath = "Data";
        public static float FrameTime = 1f / 30f;
        // Called with each component whose fields were just filled (scene roots, placeholder prefabs' components):
        // the host lays out there what the missing scene or prefab data holds (e.g. lists of sub-objects).
        public static Action<Component> Filled;

        // What the program asked of the device: URLs it opened, and whether it quit.
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Assembly engineAssembly = typeof(Object).Assembly;
        static int suspend;
        static bool inFrame;
        static bool loading;
        static string pendingScene;
        static readonly List<AsyncOperation> pendingSceneOps = new List<AsyncOperation>();
        [ThreadStatic] internal static GameObject constructingFor;

        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string name;
            public float time;
            public float rate;
        }

        public static string CurrentScene { get; private set; }
        /// <summary>The game's requests not yet answered (a reply comes a few frames after its request).</summary>
        public static int RequestsInFlight { get { return WWW.InFlight; } }

        public static int CurrentSceneIndex
        {
            get { return CurrentScene == null ? -1 : Scenes.Keys.ToList().IndexOf(CurrentScene); }
        }

        // ---------------- scenes ----------------

        /// <summary>Ends the app as a device does before a new start: every object goes, those kept across scenes too.</summary>
        public static void Shutdown()
        {
            foreach (GameObject root in roots.ToArray()) DestroyNow(root);
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            QuitRequested = false;
        }

        public static void LoadScene(string name)
        {
            if (inFrame || loading) { pendingScene = name; return; }
            DoLoadScene(name);
        }

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            pendingSceneOps.Add(op);
            LoadScene(name);
            if (!inFrame && !loading) CompleteSceneOps();
            return op;
        }

        static void CompleteSceneOps()
        {
            foreach (AsyncOperation op in pendingSceneOps) op.m_IsDone = true;
            pendingSceneOps.Clear();
        }

        static void DoLoadScene(string name)
        {
            loading = true;
            try
            {
                foreach (GameObject root in roots.ToArray())
                    if (!root.dontDestroyOnLoad) DestroyNow(root);
                CurrentScene = name;
                Time.levelLoadTime = Time.time;
                SceneSetup setup;
                if (Scenes != null && Scenes.TryGetValue(name, out setup) && setup != null) Build(setup);
                else Debug.LogWarning("Scene '" + name + "' couldn't be loaded: it is not in EngineHost.Scenes");
            }
            finally
            {
                loading = false;
            }
            int index = CurrentSceneIndex;
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.enableCalled) CallMessage(mb, "OnLevelWasLoaded", index);
            CompleteSceneOps();
        }

        static void Build(SceneSetup setup)
        {
            List<GameObject> built = new List<GameObject>();
            suspend++;
            try
            {
                foreach (Type type in setup.Roots ?? new Type[0])
                {
                    GameObject go = new GameObject(type.Name);
                    AddComponent(go, type, false);
                    built.Add(go);
                }
                foreach (GameObject go in built)
                    foreach (Component c in go.components.ToArray())
                        FillFields(c);
                if (setup.Setup != null) setup.Setup(built.ToArray());
            }
            finally
            {
                suspend--;
            }
            foreach (GameObject root in roots.ToArray()) Refresh(root);
        }

        // ---------------- frames ----------------

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        public static void Frame()
        {
            inFrame = true;
            try
            {
                Input.BeginFrame();
                Time.Advance(FrameTime);
                // the physics step of the frame's fixed time comes before the UI libraries read the finger in their Update
                Physics.Step(AllObjects);
                FingerStep();
                WWW.WaitForRequests();

                foreach (MonoBehaviour mb in LiveBehaviours())
                {
                    if (!mb.enableCalled || mb.started || mb.destroyed) continue;
                    mb.started = true;
                    CallMessage(mb, "Start");
                }
                // one fixed step a frame (the fixed time step is the frame's)
                foreach (MonoBehaviour mb in LiveBehaviours())
                    if (mb.enableCalled && mb.started && !mb.destroyed) CallMessage(mb, "FixedUpdate");
                foreach (MonoBehaviour mb in LiveBehaviours())
                    if (mb.enableCalled && mb.started && !mb.destroyed) CallMessage(mb, "Update");

                RunInvokes();
                RunCoroutines(false);
                // the animations play on (their clips' events are sent), after Update as the engine does
                foreach (GameObject go in AllObjects.Where(x => x.activeInHierarchy).ToList())
                    foreach (Animation a in go.components.OfType<Animation>().ToArray())
                        if (a.enabled && !a.destroyed) a.Step(Time.deltaTime);

                foreach (MonoBehaviour mb in LiveBehaviours())
                    if (mb.enableCalled && mb.started && !mb.destroyed) CallMessage(mb, "LateUpdate");

                RunCoroutines(true);
                RunDestroyQueue();
                Input.EndFrame();
            }
            finally
            {
                inFrame = false;
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                DoLoadScene(name);
            }
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in AllObjects)
                foreach (Component c in go.components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && !mb.destroyed) list.Add(mb);
                }
            return list;
        }

        // ---------------- objects ----------------

        public static IEnumerable<GameObject> AllObjects
        {
            get
            {
                foreach (GameObject root in roots.ToArray())
                {
                    if (root.destroyed) continue;
                    foreach (Transform t in root.transform.SelfAndDescendants())
                        if (!t.gameObject.destroyed) yield return t.gameObject;
                }
            }
        }

        internal static void RegisterRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void UnregisterRoot(GameObject go) { roots.Remove(go); }
        internal static int RootIndex(GameObject go) { return roots.IndexOf(go); }

        internal static void Suspend(bool on) { suspend += on ? 1 : -1; }

        internal static void SetAsset(GameObject go, bool asset)
        {
            foreach (Transform t in go.transform.SelfAndDescendants()) t.gameObject.isAsset = asset;
        }

        internal static Type Concrete(Type type)
        {
            if (type == typeof(Renderer)) return typeof(MeshRenderer);
            if (type == typeof(Collider)) return typeof(BoxCollider);
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface || type.ContainsGenericParameters) return null;
            if (type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour) || type == typeof(Transform)) return null;
            return type;
        }

        internal static bool CanAdd(Type type) { return Concrete(type) != null; }

        internal static Component AddComponent(GameObject go, Type type, bool fill)
        {
            if ((object)go == null || go.destroyed) return null;
            if (type == typeof(Transform)) return go.transform;
            Type concrete = Concrete(type);
            if (concrete == null)
            {
                Debug.LogError("AddComponent: can't add a " + type.Name + " to " + go.name);
                return null;
            }
            suspend++;
            Component c;
            try
            {
                foreach (RequireComponent req in concrete.GetCustomAttributes(typeof(RequireComponent), true))
                    foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                        if (t != null && !go.components.Any(x => t.IsInstanceOfType(x))) AddComponent(go, t, fill);
                c = NewComponent(concrete, go);
                if ((object)c == null) return null;
                go.components.Add(c);
                Serialization.Normalize(c);
                if (fill) FillFields(c);
            }
            finally
            {
                suspend--;
            }
            Refresh(go);
            return c;
        }

        internal static Component NewComponent(Type type, GameObject go)
        {
            GameObject previous = constructingFor;
            constructingFor = go;
            try
            {
                Component c = (Component)Activator.CreateInstance(type, true);
                c.m_GameObject = go;
                return c;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
            finally
            {
                constructingFor = previous;
            }
        }

        // Gives each null serialized Component/GameObject field of c a new child object holding one
        // (an object or parent already holding that type is used instead, so each type is made once on a path).
        // The new children are blank placeholders: what the missing scene data would have put on them is added when asked for.
        const int MaxFillDepth = 16;

        // The fields of a [Serializable] class held in a field of c (target) are filled the same way, on c's object.
        static void FillFields(Component c, object target = null, int nest = 0)
        {
            int depth = 0;
            for (Transform t = c.transform; (object)t != null; t = t.m_Parent) depth++;
            if (depth > MaxFillDepth) return;
            target = target ?? c;
            List<FieldInfo> fields = Serialization.GameFields(target.GetType()).ToList();
            foreach (FieldInfo f in fields)
            {
                if (f.IsDefined(typeof(HideInInspector), true)) continue;
                Type ft = f.FieldType;
                object value = f.GetValue(target);
                if (nest < 4 && value != null && !(value is Object) && value.GetType().IsDefined(typeof(SerializableAttribute), false)
                    && !value.GetType().Assembly.GetName().Name.StartsWith("System")) FillFields(c, value, nest + 1);
                // a material asset that the scene data names: missing art, a blank one
                if (ft == typeof(Material) && value == null) f.SetValue(target, new Material((Shader)null));
                if (ft != typeof(GameObject) && !typeof(Component).IsAssignableFrom(ft)) continue;
                if (Object.IsAlive(value as Object)) continue;
                if (ft == typeof(GameObject))
                {
                    GameObject child = NewChild(c.gameObject, f.Name);
                    child.placeholder = true;
                    f.SetValue(target, child);
                    continue;
                }
                if (ft == typeof(Transform))
                {
                    GameObject child = NewChild(c.gameObject, f.Name);
                    child.placeholder = true;
                    f.SetValue(target, child.transform);
                    continue;
                }
                Component existing = null;
                // a field named ...Prefab (or prefab) holds a prefab to copy, and fields of one type that the class declares
                // more than once each refer to their own object: never the object itself or one of its parents
                bool own = f.Name.EndsWith("Prefab", StringComparison.OrdinalIgnoreCase) || fields.Count(g => g.FieldType == ft) > 1;
                for (Transform t = own ? null : c.transform; (object)t != null && (object)existing == null; t = t.m_Parent)
                    existing = t.gameObject.components.FirstOrDefault(x => ft.IsInstanceOfType(x));
                if ((object)existing != null) { f.SetValue(target, existing); continue; }
                Type concrete = Concrete(ft);
                if (concrete == null) continue;
                GameObject go = NewChild(c.gameObject, f.Name);
                go.placeholder = true;
                Component added = AddComponent(go, concrete, false);
                f.SetValue(target, added);
                foreach (Component nc in go.components.ToArray()) FillFields(nc);
            }
            if (nest == 0 && Filled != null) Filled(c);
        }

        static GameObject NewChild(GameObject parent, string name)
        {
            GameObject go = new GameObject(name, parent.isAsset);
            go.transform.SetParent(parent.transform, false);
            go.layer = parent.layer;
            return go;
        }

        // Brings the life cycle of every component under go up to date with its activation.
        internal static void Refresh(GameObject go)
        {
            if (suspend > 0 || (object)go == null) return;
            foreach (Transform t in go.transform.SelfAndDescendants().ToList())
                foreach (Component c in t.gameObject.components.ToArray())
                    RefreshComponent(c);
        }

        internal static void RefreshComponent(Component c)
        {
            if (suspend > 0) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb == null || mb.destroyed) return;
            GameObject go = mb.gameObject;
            bool live = !go.isAsset && !go.destroyed && go.activeInHierarchy;
            if (live && !mb.awoken)
            {
                mb.awoken = true;
                CallMessage(mb, "Awake");
                if (mb.destroyed) return;
                live = !go.destroyed && go.activeInHierarchy;
            }
            bool shouldEnable = live && mb.awoken && mb.m_Enabled;
            if (shouldEnable && !mb.enableCalled)
            {
                mb.enableCalled = true;
                CallMessage(mb, "OnEnable");
            }
            else if (!shouldEnable && mb.enableCalled)
            {
                mb.enableCalled = false;
                CallMessage(mb, "OnDisable");
            }
            if (!go.isAsset && !go.activeInHierarchy) StopCoroutines(mb, x => true);
        }

        // ---------------- destroying ----------------

        internal static void QueueDestroy(Object obj, float delay)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void RunDestroyQueue()
        {
            List<KeyValuePair<Object, float>> due = destroyQueue.Where(p => p.Value <= Time.time).ToList();
            destroyQueue.RemoveAll(p => p.Value <= Time.time);
            foreach (KeyValuePair<Object, float> p in due) DestroyNow(p.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.IsAlive(obj)) return;
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if ((object)go != null)
            {
                List<Transform> all = go.transform.SelfAndDescendants().ToList();
                foreach (Transform t in all)
                    foreach (Component c in t.gameObject.components.ToArray())
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if ((object)mb != null && mb.enableCalled) { mb.enableCalled = false; CallMessage(mb, "OnDisable"); }
                    }
                foreach (Transform t in all)
                    foreach (Component c in t.gameObject.components.ToArray())
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if ((object)mb != null && mb.awoken && !mb.destroyed) CallMessage(mb, "OnDestroy");
                    }
                if ((object)go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
                else UnregisterRoot(go);
                foreach (Transform t in all)
                {
                    foreach (Component c in t.gameObject.components)
                    {
                        c.destroyed = true;
                        MonoBehaviour mb = c as MonoBehaviour;
                        if ((object)mb != null) { StopCoroutines(mb, x => true); CancelInvoke(mb, null); }
                    }
                    t.gameObject.destroyed = true;
                }
            }
            else if ((object)comp != null)
            {
                if (comp is Transform)
                {
                    Debug.LogError("Destroying the transform component is not allowed.");
                    return;
                }
                MonoBehaviour mb = comp as MonoBehaviour;
                if ((object)mb != null)
                {
                    if (mb.enableCalled) { mb.enableCalled = false; CallMessage(mb, "OnDisable"); }
                    if (mb.awoken) CallMessage(mb, "OnDestroy");
                    StopCoroutines(mb, x => true);
                    CancelInvoke(mb, null);
                }
                comp.gameObject.components.Remove(comp);
                comp.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
        }

        // ---------------- messages ----------------

        // The method of that name on the class or its bases (the game's classes and the other stand-ins,
        // not the engine's own classes). argCount -1: any, preferring none.
        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            MethodInfo found;
            lock (methodCache)
                if (methodCache.TryGetValue(key, out found)) return found;
            found = null;
            for (Type t = type; t != null && !(t.Assembly == engineAssembly && t.Namespace == "UnityEngine"); t = t.BaseType)
            {
                MethodInfo[] ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && !m.IsGenericMethodDefinition).ToArray();
                MethodInfo m0 = ms.FirstOrDefault(m => m.GetParameters().Length == 0);
                MethodInfo m1 = ms.FirstOrDefault(m => m.GetParameters().Length == 1);
                if (argCount == 0) found = m0;
                else if (argCount == 1) found = m1;
                else found = m0 ?? m1;
                if (found != null) break;
            }
            lock (methodCache) methodCache[key] = found;
            return found;
        }

        internal static object CallMethod(object target, MethodInfo m, object arg)
        {
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0) return m.Invoke(target, null);
                object value = arg;
                if (value == null && ps[0].ParameterType.IsValueType) value = Activator.CreateInstance(ps[0].ParameterType);
                return m.Invoke(target, new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        // Calls an engine message (Awake, Start, Update ...) if the object's class has it; an IEnumerator result runs as a coroutine.
        internal static bool CallMessage(object target, string name, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), name, -1);
            if (m == null) return false;
            object result = CallMethod(target, m, args.Length > 0 ? args[0] : null);
            IEnumerator routine = result as IEnumerator;
            MonoBehaviour mb = target as MonoBehaviour;
            if (routine != null && (object)mb != null) StartCoroutine(mb, routine, name);
            return true;
        }

        // SendMessage: the method on every MonoBehaviour of the object.
        internal static bool Message(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.destroyed) continue;
                MethodInfo m = value != null ? FindMethod(mb.GetType(), name, 1) : null;
                if (m != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) m = null;
                if (m == null) m = FindMethod(mb.GetType(), name, -1);
                if (m == null) continue;
                received = true;
                object result = CallMethod(mb, m, value);
                IEnumerator routine = result as IEnumerator;
                if (routine != null) StartCoroutine(mb, routine, name);
            }
            return received;
        }

        // ---------------- coroutines ----------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            if (routine == null) { co.done = true; return co; }
            if (!owner.gameObject.activeInHierarchy || owner.destroyed)
            {
                Debug.LogWarning("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                co.done = true;
                return co;
            }
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                if (co.stack.Count == 0) { co.done = true; return; }
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.done = true;
                    return;
                }
                if (co.done) return;
                if (!moved) { co.stack.Pop(); continue; }
                object y = top.Current;
                co.waitFor = null;
                co.endOfFrame = false;
                co.readyTime = 0f;
                co.readyFrame = Time.frameCount + 1;
                IEnumerator nested = y as IEnumerator;
                if (nested != null) { co.stack.Push(nested); continue; }
                if (y is WaitForSeconds) co.readyTime = Time.time + ((WaitForSeconds)y).seconds;
                else if (y is WaitForEndOfFrame)
                {
                    co.endOfFrame = true;
                    co.readyFrame = inFrame ? Time.frameCount : Time.frameCount + 1;
                }
                else if (y is Coroutine || y is WWW || y is AsyncOperation) co.waitFor = y;
                return;
            }
        }

        static bool Ready(Coroutine co, bool endPhase)
        {
            if (co.endOfFrame != endPhase) return false;
            if (Time.frameCount < co.readyFrame) return false;
            if (Time.time < co.readyTime) return false;
            if (co.waitFor is Coroutine) return ((Coroutine)co.waitFor).done;
            if (co.waitFor is WWW) return ((WWW)co.waitFor).isDone;
            if (co.waitFor is AsyncOperation) return ((AsyncOperation)co.waitFor).isDone;
            return true;
        }

        static void RunCoroutines(bool endPhase)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed) { co.done = true; continue; }
                if (Ready(co, endPhase)) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if ((object)co.owner == owner && !co.done && which(co)) co.done = true;
        }

        // ---------------- Invoke ----------------

        internal static void AddInvoke(MonoBehaviour owner, string name, float delay, float rate)
        {
            invokes.Add(new InvokeEntry { owner = owner, name = name, time = Time.time + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            invokes.RemoveAll(e => (object)e.owner == owner && (name == null || e.name == name));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string name)
        {
            return invokes.Any(e => (object)e.owner == owner && (name == null || e.name == name));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (e.owner.destroyed) { invokes.Remove(e); continue; }
                if (Time.time < e.time) continue;
                if (e.rate > 0f) e.time += e.rate;
                else invokes.Remove(e);
                MethodInfo m = FindMethod(e.owner.GetType(), e.name, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called.");
                else CallMethod(e.owner, m, null);
            }
        }

        // ---------------- the host's side ----------------

        // An active object by name, or by path "a/b/c" (its last parts suffice); "...#2" is the second active one that matches.
        public static GameObject Find(string nameOrPath)
        {
            if (string.IsNullOrEmpty(nameOrPath)) return null;
            int hash = nameOrPath.LastIndexOf('#');
            int n;
            if (hash <= 0 || !int.TryParse(nameOrPath.Substring(hash + 1), out n)) n = 1;
            else nameOrPath = nameOrPath.Substring(0, hash);
            string[] parts = nameOrPath.Trim('/').Split('/');
            foreach (GameObject go in AllObjects)
                if (go.activeInHierarchy && Transform.PathMatches(go.transform, parts, false) && --n == 0) return go;
            return null;
        }

        // One line per active object that shows a text or a control, takes a finger (Tappable), or is a scene root; hidden ones are left out.
        // Where several active objects share a name, each line ends with what to type for it: (name#1), (name#2) ...
        public static string Screen()
        {
            StringBuilder sb = new StringBuilder();
            Dictionary<string, int> count = new Dictionary<string, int>();
            foreach (GameObject go in AllObjects)
                if (go.activeInHierarchy) count[go.name] = count.TryGetValue(go.name, out int n) ? n + 1 : 1;
            Dictionary<string, int> seen = new Dictionary<string, int>();
            foreach (GameObject go in AllObjects)
            {
                if (!go.activeInHierarchy) continue;
                seen[go.name] = seen.TryGetValue(go.name, out int k) ? k + 1 : 1;
                List<string> parts = new List<string>();
                foreach (Component c in go.components)
                {
                    if (c.destroyed || IsHidden(c)) continue;
                    IHostControl control = c as IHostControl;
                    IHostText text = c as IHostText;
                    if (control != null)
                    {
                        string s = "[" + c.GetType().Name + ": " + SafeText(control) + "]";
                        if (!IsEnabledControl(c)) s += " (disabled)";
                        parts.Add(s);
                    }
                    else if (text != null)
                    {
                        parts.Add("\"" + SafeText(text) + "\"");
                    }
                }
                bool isRoot = (object)go.transform.parent == null;
                if (parts.Count == 0 && !isRoot && !Tappable(go)) continue;
                int depth = 0;
                for (Transform t = go.transform.parent; (object)t != null; t = t.parent) depth++;
                sb.Append(new string(' ', depth * 2)).Append(go.name);
                foreach (string p in parts) sb.Append(' ').Append(p);
                if (count[go.name] > 1) sb.Append(" (").Append(go.name).Append('#').Append(seen[go.name]).Append(')');
                sb.Append('\n');
            }
            return sb.ToString();
        }

        // An object with no text or control that a finger reaches: one the input hits (a collider, a receiver of NGUI's press,
        // click, drag or drop), or a copy of a prefab with a game script in a list that the finger drags, under a listener of NGUI's
        // touch that the finger goes through to (a floor's tile, which the game finds from the touch's point) or a sprite of the
        // world that the scene's camera shows (a map tile, which the game finds from Input's point).
        static bool Tappable(GameObject go)
        {
            if (go.components.Any(IsHidden)) return false;
            if (go.components.Any(c => c is Collider || new[] { "OnPress", "OnClick", "OnDrag", "OnDrop" }.Any(m => FindMethod(c.GetType(), m, -1) != null))) return true;
            return go.name.EndsWith("(Clone)") && go.components.Any(c => Serialization.IsGameType(c.GetType()))
                && (NGUITools.FindInParents<UIScrollView>(go) != null || go.GetComponentInParent<EZGUI.UIScrollList>() != null
                    || go.GetComponentInParent<UIEventListener>() != null
                    || CameraFor(go) == Camera.main && go.components.Any(c => c is EZGUI.SpriteRoot));
        }

        // A sprite, label or control that its UI library hides (EZGUI's Hide) is not on the screen.
        static bool IsHidden(Component c)
        {
            MethodInfo m = c.GetType().GetMethod("IsHidden", BindingFlags.Instance | BindingFlags.Public, null, System.Type.EmptyTypes, null);
            return m != null && m.ReturnType == typeof(bool) && (bool)m.Invoke(c, null);
        }

        static string SafeText(IHostText t)
        {
            try
            {
                return (t.HostText ?? "").Replace("\n", "\\n");
            }
            catch (Exception e)
            {
                return "<" + e.GetType().Name + ">";
            }
        }

        static bool IsEnabledControl(Component c)
        {
            Behaviour b = c as Behaviour;
            if ((object)b != null && !b.enabled) return false;
            foreach (string name in new[] { "controlIsEnabled", "isEnabled" })
            {
                PropertyInfo p = c.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (p != null && p.PropertyType == typeof(bool) && p.GetIndexParameters().Length == 0)
                {
                    try
                    {
                        if (!(bool)p.GetValue(c, null)) return false;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return true;
        }

        // Input.GetKeyDown(key)/GetKey/GetKeyUp are true during the next frame (the back key closes a native dialog instead).
        public static void PressKey(KeyCode key)
        {
            if (key == KeyCode.Escape && NativeDialog.Cancel()) return;
            Input.Press(key);
        }

        // A tap on the object's controls; on an object with none (a map tile, a sprite), a finger pressed and lifted at its point.
        public static void Tap(GameObject go)
        {
            if ((object)go == null) return;
            Reach(go, "tap");
            if (!go.components.Any(c => c is IHostControl && !c.destroyed))
            {
                Vector3 at = ScreenPoint(go);
                Finger(go, go, at, TouchPhase.Began);
                Input.Finger(TouchPhase.Ended, at);
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                IHostControl control = c as IHostControl;
                if (control == null || c.destroyed) continue;
                try
                {
                    control.HostTap();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        // A finger pressed and lifted on the object where a label of it shows the text (a link of a remark); false where none shows it.
        public static bool Tap(GameObject go, string text)
        {
            Reach(go, "tap");
            foreach (UILabel label in go.GetComponentsInChildren<UILabel>())
                if (label.HostPlace(text) is Vector3 place)
                {
                    Camera cam = CameraFor(label.gameObject);
                    Vector3 at = (object)cam != null ? cam.WorldToScreenPoint(place) : place;
                    Finger(go, go, at, TouchPhase.Began);
                    Input.Finger(TouchPhase.Ended, at);
                    return true;
                }
            return false;
        }

        // A finger on the object goes to the front-most collider at its point. A modal blocker in front of the object stops it:
        // a native dialog (over the whole app), or an active, enabled box collider larger than the screen (a modal dialog's,
        // as CommonPanelBackground makes it): one of an NGUI panel of a higher depth than the object's (the collider that EZGUI's
        // overlay puts behind its windows stops NGUI's touches only), or one of EZGUI's shown after the object (later in the
        // scene). The blocker's own dialog (the nearest object above it that holds a script of the game's) is not behind it.
        static void Reach(GameObject go, string what)
        {
            List<GameObject> shown = AllObjects.Where(x => x.activeInHierarchy).ToList();
            int at = shown.IndexOf(go);
            UIPanel panel = NGUITools.FindInParents<UIPanel>(go);
            bool native = go.transform.root.gameObject.components.Any(c => c is NativeDialog);
            for (int i = shown.Count - 1; i >= 0; i--)
            {
                if (!shown[i].components.Any(c => c is NativeDialog))
                {
                    if (native || !CoversScreen(shown[i])) continue;
                    UIPanel over = NGUITools.FindInParents<UIPanel>(shown[i]);
                    if (over != null ? panel == null || over.depth <= panel.depth : i <= at) continue;
                }
                GameObject dialog = shown[i];
                for (Transform t = dialog.transform.parent; (object)t != null; t = t.parent)
                {
                    dialog = t.gameObject;
                    if (dialog.components.Any(c => Serialization.IsGameType(c.GetType()))) break;
                }
                if (!go.transform.IsChildOf(dialog.transform))
                    throw new InvalidOperationException("the " + what + " on " + go.name + " was stopped by " + dialog.name + ", a modal dialog in front of it");
            }
        }

        static bool CoversScreen(GameObject go)
        {
            Camera cam = CameraFor(go);
            foreach (BoxCollider box in go.components.OfType<BoxCollider>())
            {
                if (!box.enabled || box.destroyed) continue;
                Bounds b = box.bounds;
                Vector3 min = (object)cam != null ? cam.WorldToScreenPoint(b.min) : b.min;
                Vector3 max = (object)cam != null ? cam.WorldToScreenPoint(b.max) : b.max;
                if (min.x < 0f && min.y < 0f && max.x > UnityEngine.Screen.width && max.y > UnityEngine.Screen.height) return true;
            }
            return false;
        }

        // ---------------- the host's finger ----------------

        // Frames a drag takes from press to lift (over a third of a second: not a flick).
        const int DragSteps = 12;
        static GameObject fingerOn;
        static GameObject fingerOver;
        static Vector3 fingerFrom;

        // The camera that shows the object: the GUI camera of the part of the scene it lies in (an orthographic camera that
        // one of its parents holds, as an NGUI root or a GUI view does), else the scene's (main) camera.
        static Camera CameraFor(GameObject go)
        {
            for (Transform t = go.transform; (object)t != null; t = t.parent)
                foreach (Transform child in t)
                    foreach (Camera cam in child.gameObject.components.OfType<Camera>())
                        if (cam.orthographic && cam.enabled && !cam.destroyed) return cam;
            return Camera.main;
        }

        // Where the object shows on the screen, in pixels (z its depth), through the camera that shows it.
        public static Vector3 ScreenPoint(GameObject go)
        {
            Camera cam = CameraFor(go);
            return (object)cam != null ? cam.WorldToScreenPoint(go.transform.position) : go.transform.position;
        }

        // The point of the world that shows at a screen point (z the depth), through the camera that shows the object.
        public static Vector3 WorldPoint(GameObject go, Vector3 screen)
        {
            Camera cam = CameraFor(go);
            return (object)cam != null ? cam.ScreenToWorldPoint(screen) : screen;
        }

        // A finger pressed on the object, moved a step a frame to the screen point (over the object 'over', if one is named) and lifted there.
        public static void Drag(GameObject go, Vector3 to, GameObject over)
        {
            if ((object)go == null) return;
            Reach(go, "drag");
            Vector3 from = ScreenPoint(go);
            to.z = from.z;
            Finger(go, over, from, TouchPhase.Began);
            for (int i = 1; i <= DragSteps; i++) Input.Finger(TouchPhase.Moved, Vector3.Lerp(from, to, (float)i / DragSteps));
            Input.Finger(TouchPhase.Ended, to);
        }

        static void Finger(GameObject on, GameObject over, Vector3 at, TouchPhase phase)
        {
            while (Input.FingerBusy) Frame();
            fingerOn = on;
            fingerOver = over;
            fingerFrom = at;
            Input.Finger(phase, at);
        }

        // The UI libraries' event systems hand this frame's step of the finger to what it was pressed on, as the libraries do with a touch.
        static void FingerStep()
        {
            Touch[] touches = Input.touches;
            if (touches.Length == 0 || (object)fingerOn == null || fingerOn.destroyed) return;
            try
            {
                EZGUI.ControlEvents.Finger(fingerOn, touches[0], fingerFrom, fingerOver);
                NGUIHost.Finger(fingerOn, touches[0], fingerFrom, fingerOver);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        public static void Type(GameObject go, string text)
        {
            if ((object)go == null) return;
            foreach (Component c in go.components.ToArray())
            {
                IHostControl control = c as IHostControl;
                if (control == null || c.destroyed) continue;
                try
                {
                    control.HostType(text);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
