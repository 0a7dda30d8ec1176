// Stand-in for the Unity player loop: life cycle calls, coroutines, deferred Destroy, scene loading,
// trigger overlaps, animation ticks and the frame clock. Engine itself is stand-in-only: host/ drives it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameSeconds = 0.02f;
        public static TextWriter Out = Console.Out;
        public static readonly List<string> Errors = new List<string>();
        /// <summary>Called every frame after coroutines (the tween stand-ins hook in here).</summary>
        public static readonly List<Action> Tickers = new List<Action>();
        public static readonly List<Action> ResetActions = new List<Action>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Component> colliders = new List<Component>();
        internal static readonly List<Behaviour> animators = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly HashSet<(Component, Component)> overlaps = new HashSet<(Component, Component)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static bool building;
        internal static double time;
        internal static int frameCount;
        internal static int activeScene = -1;
        static int pendingScene = -1;

        public static int ActiveScene { get { return activeScene; } }
        public static IEnumerable<GameObject> AllObjects() { return objects.ToList(); }
        public static void RegisterScene(int buildIndex, Action build) { scenes[buildIndex] = build; }

        /// <summary>A clean engine: no objects, empty PlayerPrefs, time at 0, static state of the given assemblies cleared.</summary>
        public static void Reset(params Assembly[] clearStatics)
        {
            objects.Clear(); scripts.Clear(); colliders.Clear(); animators.Clear(); coroutines.Clear();
            destroyQueue.Clear(); overlaps.Clear(); scenes.Clear(); Errors.Clear();
            building = false; time = 0; frameCount = 0; activeScene = -1; pendingScene = -1;
            Time.timeScale = 1f; Time.deltaTime = 0f;
            PlayerPrefs.DeleteAll(); Input.Clear(); AudioListener.volume = 1f;
            foreach (Action reset in ResetActions) reset();
            foreach (Assembly assembly in clearStatics)
                foreach (Type type in assembly.GetTypes())
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                        if (!f.IsLiteral && !f.IsInitOnly && !type.IsGenericTypeDefinition)
                            f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        }

        public static void Print(string line) { Out.WriteLine(line); }
        internal static void LogError(string message) { Errors.Add(message); Print("Error: " + message); }
        internal static void LogException(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // ---- objects and components ----
        internal static Component Attach(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            if (!(c is Transform)) Cloner.ApplyDefaults(c);
            if (c is MonoBehaviour mb) scripts.Add(mb);
            if (c is Collider || c is Collider2D) colliders.Add(c);
            if (c is Animation || c is Animator) animators.Add((Behaviour)c);
            return c;
        }

        internal static List<GameObject> Subtree(GameObject root)
        {
            var list = new List<GameObject>();
            var stack = new Stack<GameObject>();
            stack.Push(root);
            while (stack.Count > 0)
            {
                GameObject go = stack.Pop();
                list.Add(go);
                for (int i = go.transform.childCount - 1; i >= 0; i--) stack.Push(go.transform.GetChild(i).gameObject);
            }
            return list;
        }

        /// <summary>The object became active in the hierarchy: Awake once, then OnEnable, for each script.</summary>
        internal static void Activate(GameObject go, Component only = null)
        {
            if (building) return;
            foreach (MonoBehaviour mb in (only != null ? new List<Component> { only } : go.components.ToList()).OfType<MonoBehaviour>())
            {
                if (mb.destroyed) continue;
                if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
                if (mb.enabled && go.activeInHierarchy && !mb.destroyed) Send(mb, "OnEnable");
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Collider2D c in go.components.OfType<Collider2D>().ToList()) Leave(c);
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.awoken && mb.enabled) Send(mb, "OnDisable");
                foreach (Coroutine co in coroutines) if (co.owner == mb) co.done = true;
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (methods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a message method (public or private) on one script; an exception is logged as Unity does.</summary>
        internal static bool Send(Component target, string method, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), method, args.Length);
            if (m == null) return false;
            try { m.Invoke(target, args); }
            catch (Exception e) { LogException(e); }
            return true;
        }

        /// <summary>Calls the method on every script of the object, as SendMessage and animation events do.</summary>
        public static void SendToObject(GameObject go, string method, params object[] args)
        {
            bool received = false;
            foreach (MonoBehaviour mb in go.Scripts) if (!mb.destroyed && !go.destroyed) received |= Send(mb, method, args);
            // A missing receiver is reported here only for a call without arguments; Unity's
            // SendMessage, with its default RequireReceiver option, logs the error whatever the
            // arguments.
            if (!received && args.Length == 0) LogError("'" + method + "' has no receiver on " + go.name);
        }

        // ---- coroutines ----
        internal static void Step(Coroutine co)
        {
            if (co.done) return;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (co.done || !more) { co.done = true; return; }
            object current = co.routine.Current;
            co.resumeFrame = frameCount + 1;
            // Only WaitForSeconds and Coroutine are told apart. Any other yielded value, such as a
            // nested IEnumerator, a CustomYieldInstruction like WaitUntil, or WaitForEndOfFrame,
            // waits just one frame here, while Unity waits for the nested routine or condition, or
            // resumes at the end of the same frame.
            co.resumeTime = current is WaitForSeconds w ? time + w.seconds : 0;
            co.waitFor = current as Coroutine;
        }

        // ---- the frame ----
        public static void LoadScene(int buildIndex) { pendingScene = buildIndex; }

        /// <summary>Loads a scene at once: what is not kept is destroyed, then the registered builder runs.</summary>
        public static void LoadSceneNow(int buildIndex)
        {
            pendingScene = -1;
            if (!scenes.TryGetValue(buildIndex, out Action build))
            {
                Print("Scene " + buildIndex + " is not built yet.");
                return;
            }
            foreach (GameObject go in objects.ToList())
                if (go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
            activeScene = buildIndex;
            int first = objects.Count;
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (GameObject go in objects.Skip(first).ToList())
                if (go.activeInHierarchy) Activate(go);
        }

        public static void Frame()
        {
            if (pendingScene >= 0) LoadSceneNow(pendingScene);
            frameCount++;
            Input.NextFrame();
            // Every frame lasts exactly 0.02 s before scaling, so Run(1) is 50 identical frames;
            // in Unity, deltaTime follows the real length of each frame.
            Time.deltaTime = FrameSeconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour mb in scripts.ToList())
                if (mb.awoken && !mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            // Triggers are checked once per frame rather than once per fixed step, and this loop
            // never calls FixedUpdate, LateUpdate or OnTriggerStay.
            Physics();
            foreach (MonoBehaviour mb in scripts.ToList())
                if (mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "Update");
            foreach (Coroutine co in coroutines.ToList())
            {
                if (!co.done && (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)) co.done = true;
                if (!co.done && frameCount >= co.resumeFrame && time >= co.resumeTime - 1e-6 && (co.waitFor == null || co.waitFor.done))
                    Step(co);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Action tick in Tickers.ToList()) tick();
            foreach (Behaviour anim in animators.ToList())
                if (!anim.destroyed && anim.enabled && anim.gameObject.activeInHierarchy)
                    (anim is Animation a ? a.player : ((Animator)anim).player).Tick(anim.gameObject, Time.deltaTime);
            while (destroyQueue.Count > 0)
            {
                Object obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (obj is GameObject go) DestroyNow(go);
                else if (obj is Component c && !c.destroyed) DestroyComponent(c);
            }
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameSeconds);
            for (int i = 0; i < frames; i++) Frame();
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            List<GameObject> subtree = Subtree(go);
            foreach (GameObject g in subtree)
                foreach (Component c in g.components.ToList())
                {
                    if (c is Collider2D && g.activeInHierarchy) Leave(c);
                    if (!(c is MonoBehaviour mb)) continue;
                    if (mb.awoken && mb.enabled && g.activeInHierarchy) Send(mb, "OnDisable");
                    if (mb.awoken) Send(mb, "OnDestroy");
                }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            foreach (GameObject g in subtree)
            {
                foreach (Component c in g.components) Forget(c);
                g.destroyed = true;
                objects.Remove(g);
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is Collider2D && c.gameObject.activeInHierarchy) Leave(c);
            if (c is MonoBehaviour mb && mb.awoken)
            {
                if (mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "OnDisable");
                Send(mb, "OnDestroy");
            }
            Forget(c);
            c.gameObject.components.Remove(c);
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb) { scripts.Remove(mb); foreach (Coroutine co in coroutines) if (co.owner == mb) co.done = true; }
            colliders.Remove(c);
            if (c is Behaviour b) animators.Remove(b);
        }

        // ---- physics: box overlaps, trigger messages ----
        static void Physics()
        {
            var live = colliders.Where(c => ((Behaviour)c).enabled && c.gameObject.activeInHierarchy).ToList();
            var now = new HashSet<(Component, Component)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Component a = live[i], b = live[j];
                    if (a.gameObject == b.gameObject || (a is Collider) != (b is Collider)) continue;
                    // Unlike Unity, trigger messages need no Rigidbody or Rigidbody2D on either
                    // side; one trigger collider in the pair is enough.
                    if (!IsTrigger(a) && !IsTrigger(b)) continue;
                    if (Overlap(a, b)) now.Add((a, b));
                }
            foreach (var pair in now)
                if (!overlaps.Contains(pair)) Touch(pair, "Enter");
            foreach (var pair in overlaps)
                if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed) Touch(pair, "Exit");
            overlaps.Clear();
            overlaps.UnionWith(now);
        }

        /// <summary>As Physics2D.callbacksOnDisable (on by default): a 2D collider that is deactivated or
        /// destroyed ends its contacts, and the other side gets OnTriggerExit2D.</summary>
        static void Leave(Component collider)
        {
            foreach (var pair in overlaps.Where(p => p.Item1 == collider || p.Item2 == collider).ToList())
            {
                overlaps.Remove(pair);
                Component other = pair.Item1 == collider ? pair.Item2 : pair.Item1;
                foreach (MonoBehaviour mb in other.gameObject.Scripts) if (!mb.destroyed) Send(mb, "OnTriggerExit2D", collider);
            }
        }

        static bool IsTrigger(Component c) { return c is Collider col ? col.isTrigger : ((Collider2D)c).isTrigger; }

        /// <summary>
        /// Only box against box of the same kind can overlap, and any other collider type never
        /// touches here. The test uses only the transform's position and the size field, ignoring
        /// the collider's center or offset and the transform's rotation and scale, which Unity
        /// applies.
        /// </summary>
        static bool Overlap(Component a, Component b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            if (a is BoxCollider ba && b is BoxCollider bb)
                return Math.Abs(pa.x - pb.x) < (ba.size.x + bb.size.x) / 2 && Math.Abs(pa.y - pb.y) < (ba.size.y + bb.size.y) / 2
                    && Math.Abs(pa.z - pb.z) < (ba.size.z + bb.size.z) / 2;
            if (a is BoxCollider2D a2 && b is BoxCollider2D b2)
                return Math.Abs(pa.x - pb.x) < (a2.size.x + b2.size.x) / 2 && Math.Abs(pa.y - pb.y) < (a2.size.y + b2.size.y) / 2;
            return false;
        }

        static void Touch((Component, Component) pair, string phase)
        {
            string method = "OnTrigger" + phase + (pair.Item1 is Collider ? "" : "2D");
            foreach (MonoBehaviour mb in pair.Item1.gameObject.Scripts) if (!mb.destroyed) Send(mb, method, pair.Item2);
            foreach (MonoBehaviour mb in pair.Item2.gameObject.Scripts) if (!mb.destroyed) Send(mb, method, pair.Item1);
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal System.Collections.IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        internal int resumeFrame;
        internal double resumeTime;
        internal Coroutine waitFor;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
