// The engine stand-in's own entry (no Unity member): the world's objects, the life cycle calls, coroutines and the
// frame loop that the host and the tests drive. One frame: input, Start, Update, coroutines, LateUpdate,
// 2D triggers, end-of-frame yields, destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class StandIn
    {
        internal const double Epsilon = 1e-6;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        internal static int frame;
        internal static readonly List<string> openedUrls = new List<string>();

        /// <summary>Set once the game calls Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>The links the game asked to open (Application.OpenURL), oldest first.</summary>
        public static IReadOnlyList<string> OpenedUrls { get { return openedUrls; } }

        // ---- frames --------------------------------------------------------------------------------------------

        /// <summary>Runs n frames of 1/60 s (times Time.timeScale).</summary>
        public static void RunFrames(int n)
        {
            for (int i = 0; i < n; i++)
                Frame();
        }

        static void Frame()
        {
            frame++;
            Time.Advance();
            Input.BeginFrame();

            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour mb in all)
                if (!mb.started && mb.awoken && mb.isActiveAndEnabled && !mb.destroyed)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            foreach (MonoBehaviour mb in all)
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed)
                    Call(mb, "Update");

            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.yieldFrame < frame && !(c.wait is WaitForEndOfFrame) && Ready(c))
                    Step(c);

            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed)
                    Call(mb, "LateUpdate");

            // Triggers are worked out here after LateUpdate, whereas Unity runs its physics step
            // and trigger messages before Update, in the fixed-time part of the frame.
            Physics2D.StandInStep();

            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.wait is WaitForEndOfFrame)
                    Step(c);
            coroutines.RemoveAll(c => c.done);

            DestroyDue();
        }

        /// <summary>The player's quitting: OnApplicationQuit to every script of the active objects.</summary>
        public static void Quit()
        {
            // Only OnApplicationQuit is sent here, whereas in Unity the player's quitting then
            // also takes the objects down, with OnDisable and OnDestroy.
            foreach (GameObject go in ActiveObjects())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed)
                        Call(mb, "OnApplicationQuit");
        }

        /// <summary>Presses a key for the next frame only.</summary>
        public static void PressKey(KeyCode key) { Input.pendingKeys.Add(key); }

        /// <summary>Presses mouse button 0 at a screen point for the next frame only.</summary>
        public static void Tap(float x, float y)
        {
            Input.pendingMouseDown = true;
            Input.pendingMousePosition = new Vector3(x, y, 0f);
        }

        /// <summary>Mouse button 0 goes down at a screen point and stays held until Release.</summary>
        public static void Press(float x, float y)
        {
            Tap(x, y);
            Input.pendingMouseHeld = true;
        }

        public static void Release()
        {
            Input.pendingMouseHeld = false;
        }

        /// <summary>Empties the world: every object, coroutine, pending destroy, loaded resource, the clock and input.</summary>
        public static void Reset()
        {
            ClearObjects();
            frame = 0;
            QuitRequested = false;
            openedUrls.Clear();
            Time.Reset();
            Input.Reset();
            Resources.cache.Clear();
        }

        /// <summary>What loading a single scene does first: every object goes, with its coroutines and pending destroys.</summary>
        internal static void ClearObjects()
        {
            // The objects are only marked destroyed: no OnDisable or OnDestroy reaches their
            // scripts, unlike a Unity scene unload, and every root goes.
            foreach (GameObject go in roots.ToArray())
                Forget(go);
            roots.Clear();
            coroutines.Clear();
            doomed.Clear();
            Time.levelLoadD = Time.timeD;
        }

        static void Forget(GameObject go)
        {
            foreach (Transform child in go.transform.children)
                Forget(child.gameObject);
            foreach (Component c in go.components)
                c.destroyed = true;
            go.destroyed = true;
        }

        // ---- the world -----------------------------------------------------------------------------------------

        /// <summary>The objects at the top of the world's hierarchy, in the order they came.</summary>
        public static GameObject[] Roots() { return roots.ToArray(); }

        internal static List<GameObject> ActiveObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject go in roots)
                AddActive(go, list);
            return list;
        }

        static void AddActive(GameObject go, List<GameObject> list)
        {
            if (!go.activeSelf || go.destroyed)
                return;
            list.Add(go);
            foreach (Transform child in go.transform.children)
                AddActive(child.gameObject, list);
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in ActiveObjects())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb && mb.enabled)
                        list.Add(mb);
            return list;
        }

        /// <summary>Brings built objects (a scene listing or a clone, parents first) into the world, then wakes them in order.</summary>
        internal static void GoLive(List<GameObject> order)
        {
            foreach (GameObject go in order)
            {
                go.live = true;
                if (go.transform.parent == null)
                    roots.Add(go);
            }
            foreach (GameObject go in order)
                if (!go.destroyed && !go.activeState && go.activeInHierarchy)
                {
                    go.activeState = true;
                    foreach (Component c in go.components.ToArray())
                        Wake(c);
                }
        }

        /// <summary>Announces a change of activeInHierarchy to the behaviours of go and its children.</summary>
        internal static void Refresh(GameObject go)
        {
            bool now = go.activeInHierarchy;
            if (now == go.activeState)
                return;
            go.activeState = now;
            foreach (Component c in go.components.ToArray())
            {
                if (now)
                    Wake(c);
                else if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    if (mb.awoken && mb.enabled)
                        Call(mb, "OnDisable");
                    StopAll(mb);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                Refresh(child.gameObject);
        }

        /// <summary>Awake (once) and OnEnable for a component whose object is active.</summary>
        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed)
                return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeState)
                Call(mb, "OnEnable");
        }

        // ---- destroy -------------------------------------------------------------------------------------------

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            doomed.Add(new KeyValuePair<Object, double>(obj, Time.timeD + delay));
        }

        static void DestroyDue()
        {
            for (bool any = true; any; )
            {
                any = false;
                foreach (var d in doomed.ToArray())
                    if (d.Value <= Time.timeD + Epsilon)
                    {
                        doomed.Remove(d);
                        DestroyNow(d.Key);
                        any = true;
                    }
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray())
                    Unhook(c);
                go.activeState = false;
                go.destroyed = true;
                Transform t = go.transform;
                if (t.parent != null)
                    t.parent.children.Remove(t);
                roots.Remove(go);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform is silently ignored here, whereas Unity also refuses it
                // but logs an error.
                if (c is Transform)
                    return;
                Unhook(c);
                c.gameObject.components.Remove(c);
            }
            else
                obj.destroyed = true;
        }

        static void Unhook(Component c)
        {
            if (c.destroyed)
                return;
            if (c is MonoBehaviour mb)
            {
                if (mb.awoken && mb.enabled && mb.gameObject.activeState)
                    Call(mb, "OnDisable");
                if (mb.awoken)
                    Call(mb, "OnDestroy");
                StopAll(mb);
            }
            c.destroyed = true;
        }

        // ---- calls by name -------------------------------------------------------------------------------------

        internal static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            var key = (type, name, withArg);
            if (methods.TryGetValue(key, out MethodInfo found))
                return found;
            MethodInfo any = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name != name || n > 1 || m.IsGenericMethodDefinition)
                        continue;
                    if ((n == 1) == withArg)
                    {
                        found = m;
                        break;
                    }
                    if (any == null)
                        any = m;
                }
            found = found ?? any;
            methods[key] = found;
            return found;
        }

        /// <summary>A life-cycle call: the method of that name without parameters, if the script has one.</summary>
        internal static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, false);
            if (m == null || m.GetParameters().Length != 0)
                return;
            object result = Invoke(mb, m, null);
            if (result is IEnumerator routine)
                StartCoroutine(mb, routine, null);
        }

        /// <summary>A message (SendMessage): returns whether the script has a method of that name.</summary>
        internal static bool CallMessage(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, value != null);
            if (m == null)
                return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
                args = new object[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            Invoke(mb, m, args);
            return true;
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        // ---- coroutines ----------------------------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
                return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, root = routine, methodName = methodName };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static bool Ready(Coroutine c)
        {
            if (c.wait is WaitForSeconds)
                return Time.timeD >= c.resumeAt - Epsilon;
            if (c.wait is Coroutine other)
                return other.done;
            return true;
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    c.done = true;
                    return;
                }
                if (c.done)
                    return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0)
                        c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.wait = y;
                c.yieldFrame = frame;
                if (y is WaitForSeconds w)
                    c.resumeAt = Time.timeD + w.seconds;
                return;
            }
        }

        static void StopAll(MonoBehaviour mb)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == mb)
                    c.done = true;
        }
    }
}
