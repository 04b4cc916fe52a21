// Stand-in for the Unity engine's player loop: not the real engine. The host (example/, tests/) builds a scene
// of GameObjects, then drives it with Engine.Play / Step / Run / Sleep and the pointer and key calls below.
// Messages (Awake, OnEnable, Start, Update...) are found by reflection, once per type, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FixedStep = 0.02f;
        const long StepTicks = TimeSpan.TicksPerMillisecond * 20;

        internal static int generation, frame, suspend, version, builtVersion = -1;
        internal static long steps, sleptTicks, phase;
        internal static bool loading;
        static int serialCounter;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> comps = new List<Component>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static MonoBehaviour[] behaviours = new MonoBehaviour[0];
        static Animator[] animators = new Animator[0];
        static GameObject pressed;

        static Engine() { Reset(); }

        public static DateTime LaunchTime { get; private set; }
        public static DateTime Now => LaunchTime.AddTicks(steps * StepTicks + sleptTicks);
        public static bool QuitRequested { get; internal set; }
        internal static double SceneTime => steps * 0.02;
        internal static bool Quiet => loading || suspend > 0;
        internal static int NextSerial() => ++serialCounter;

        public static void Reset(DateTime? launchTime = null)
        {
            generation++;
            objects.Clear(); comps.Clear(); routines.Clear();
            version++;
            frame = 0; steps = 0; sleptTicks = 0; suspend = 0;
            pressed = null;
            loading = true;
            QuitRequested = false;
            LaunchTime = launchTime ?? DateTime.Now;
            Input.Clear();
            Input.held = false;
            Input.mousePosition = Vector3.zero;
            PlayerPrefs.Load();
            Resources.cache.Clear();
            SA.Unity.Plugins.PermissionsManager.ResetDevice();
            AndroidDialog.Open = null;
        }

        public static void Play()
        {
            if (!loading) return;
            loading = false;
            foreach (var c in comps.ToArray())
                if (c.alive && c.go.hier) Wake(c);
        }

        public static void Step(int frames = 1)
        {
            Play();
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        public static void Run(float seconds) => Step((int)Math.Ceiling(seconds / 0.02 - 1e-4));

        public static void Sleep(TimeSpan span)
        {
            Play();
            Broadcast(m => m.OnApplicationFocus, false);
            Broadcast(m => m.OnApplicationPause, true);
            sleptTicks += span.Ticks;
            Broadcast(m => m.OnApplicationPause, false);
            Broadcast(m => m.OnApplicationFocus, true);
        }

        public static void PointerDown(Vector3 screenPosition)
        {
            Input.mousePosition = screenPosition;
            Input.held = Input.down = true;
        }
        public static void PointerMove(Vector3 screenPosition) => Input.mousePosition = screenPosition;
        public static void PointerUp() { Input.held = false; Input.up = true; }
        public static void PressKey(KeyCode key) => Input.keys.Add(key);

        public static T Find<T>() where T : Component
        {
            foreach (var g in objects)
                foreach (var c in g.components)
                    if (c is T t && c.alive) return t;
            return null;
        }

        // One frame: Start, FixedUpdate, fixed-step coroutines, clock, mouse, Update, coroutines, clip events,
        // end-of-frame coroutines, one-frame input cleared.
        static void Frame()
        {
            frame++;
            Build();
            var arr = behaviours;
            foreach (var mb in arr) if (mb.live) EnsureStarted(mb);
            foreach (var mb in arr)
            {
                // FixedUpdate runs exactly once per frame here, unlike Unity, where the number of
                // FixedUpdate calls in a frame depends on how much real time has passed.
                if (!mb.live || M(mb).FixedUpdate == null) continue;
                EnsureStarted(mb);
                if (mb.live) Run(mb, mb.fixedUpdate ??= Bind(mb, mb.msgs.FixedUpdate));
            }
            Resume(0);
            // Scene time moves a fixed 0.02 s per frame and Engine.Now a fixed 20 ms, whatever the
            // real time; in Unity the frame length follows the clock. So WaitForSeconds(0.5)
            // yielded in Update resumes exactly 25 frames later.
            steps++;
            Mouse();
            foreach (var mb in arr)
            {
                if (!mb.live || M(mb).Update == null) continue;
                EnsureStarted(mb);
                if (mb.live) Run(mb, mb.update ??= Bind(mb, mb.msgs.Update));
            }
            Resume(1);
            Build();
            foreach (var a in animators) if (a.live) a.FireDue();
            Resume(2);
            routines.RemoveAll(r => r.done);
            Input.Clear();
        }

        static void Build()
        {
            if (builtVersion == version) return;
            builtVersion = version;
            var b = new List<MonoBehaviour>();
            var a = new List<Animator>();
            foreach (var c in comps)
                if (c is MonoBehaviour mb) b.Add(mb); else if (c is Animator an) a.Add(an);
            behaviours = b.ToArray();
            animators = a.ToArray();
        }

        static Action Bind(MonoBehaviour mb, MethodInfo m) =>
            m.ReturnType == typeof(void) ? (Action)Delegate.CreateDelegate(typeof(Action), mb, m) : () => m.Invoke(mb, null);

        static void Run(MonoBehaviour mb, Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static object Call(MonoBehaviour mb, MethodInfo m, params object[] args)
        {
            if (m == null) return null;
            try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return null;
        }

        static void EnsureStarted(MonoBehaviour mb)
        {
            if (mb.started) return;
            mb.started = true;
            if (Call(mb, M(mb).Start) is IEnumerator e) StartCoroutine(mb, e);
        }

        static void Broadcast(Func<Messages, MethodInfo> pick, bool value)
        {
            Build();
            foreach (var mb in behaviours)
                if (mb.live && pick(M(mb)) is MethodInfo m) Call(mb, m, value);
        }

        static void Mouse()
        {
            if (Input.down)
            {
                pressed = HitTest();
                Send(pressed, m => m.OnMouseDown);
            }
            if (Input.up && pressed is not null)
            {
                var p = pressed;
                pressed = null;
                Send(p, m => m.OnMouseUp);
                if (ReferenceEquals(HitTest(), p)) Send(p, m => m.OnMouseUpAsButton);
            }
        }

        static GameObject HitTest()
        {
            Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Collider2D best = null;
            foreach (var c in comps)
                if (c is BoxCollider2D box && box.live && box.Meets(point, 0) && (best is null || box.serial > best.serial)) best = box;
            return best?.go;
        }

        static void Send(GameObject g, Func<Messages, MethodInfo> pick)
        {
            if (g is null || !g.activeInHierarchy) return;
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && mb.live) Call(mb, pick(M(mb)));
        }

        internal static void SendMessage(GameObject g, string method)
        {
            bool any = false;
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && c.alive && Messages.Find(c.GetType(), method, null) is MethodInfo m)
                {
                    any = true;
                    Call(mb, m);
                }
            if (!any) Debug.LogError("SendMessage " + method + " has no receiver on " + g.name + "!");
        }

        // ---- activation ----
        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, M(mb).Awake);
            }
            if (c is Behaviour b && b.enabled && !b.live && b.alive && b.go.hier) Enable(b);
        }

        internal static void Enable(Behaviour b)
        {
            b.live = true;
            b.OnEngineEnable();
            if (b is MonoBehaviour mb) Call(mb, M(mb).OnEnable);
        }

        internal static void Disable(Behaviour b)
        {
            b.live = false;
            if (b is MonoBehaviour mb) Call(mb, M(mb).OnDisable);
        }

        // Recomputes activeInHierarchy after SetActive / SetParent and sends the messages of the change.
        internal static void Refresh(GameObject g)
        {
            var p = g.transform.m_Parent;
            bool now = g.m_Active && (p is null || p.go.hier);
            if (now == g.hier) return;
            g.hier = now;
            if (!Quiet)
            {
                if (now) Activated(g);
                else Deactivated(g);
            }
            foreach (var ch in g.transform.children.ToArray()) Refresh(ch.go);
        }

        internal static void ActivateTree(GameObject g)
        {
            if (!g.hier) return;
            Activated(g);
            foreach (var ch in g.transform.children.ToArray()) ActivateTree(ch.go);
        }

        static void Activated(GameObject g)
        {
            foreach (var c in g.components.ToArray())
            {
                if (!g.hier) break;
                if (!(c is Transform) && c.alive) Wake(c);
            }
        }

        static void Deactivated(GameObject g)
        {
            foreach (var c in g.components.ToArray())
                if (c is Behaviour b && b.live) Disable(b);
            foreach (var r in routines)
                if (ReferenceEquals(r.owner.go, g)) r.done = true;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (!mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = mb, root = routine };
            c.stack.Push(routine);
            routines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            foreach (var r in routines)
                if (ReferenceEquals(r.owner, mb) && which(r)) r.done = true;
        }

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count > 0) continue;
                    c.done = true; // a coroutine waiting on this one goes on at once, as in the engine
                    foreach (var p in routines.ToArray()) if (!p.done && ReferenceEquals(p.waitOn, c)) Advance(p);
                    return;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waitOn = y;
                c.yieldFrame = frame;
                c.yieldPhase = phase;
                if (y is WaitForSeconds w) c.wake = SceneTime + w.seconds;
                return;
            }
        }

        // kind 0: after FixedUpdate, 1: after Update, 2: end of frame.
        static void Resume(int kind)
        {
            long ph = ++phase;
            int n = routines.Count;
            for (int i = 0; i < n; i++)
            {
                var c = routines[i];
                if (c.done || c.yieldPhase >= ph) continue;
                bool ready = c.waitOn switch
                {
                    WaitForFixedUpdate _ => kind == 0,
                    WaitForEndOfFrame _ => kind == 2,
                    _ when kind != 1 || c.yieldFrame >= frame => false,
                    WaitForSeconds _ => SceneTime + 1e-6 >= c.wake,
                    WWW w => w.WaitDone(),
                    Coroutine other => other.done,
                    _ => true,
                };
                if (ready) Advance(c);
            }
        }

        // ---- message lookup, cached per type ----
        internal static Messages M(MonoBehaviour mb) => mb.msgs ??= Messages.For(mb.GetType());

        internal sealed class Messages
        {
            public MethodInfo Awake, OnEnable, OnDisable, Start, Update, FixedUpdate,
                OnApplicationPause, OnApplicationFocus, OnMouseDown, OnMouseUp, OnMouseUpAsButton;
            static readonly Dictionary<Type, Messages> cache = new Dictionary<Type, Messages>();
            static readonly Dictionary<(Type, string), MethodInfo> named = new Dictionary<(Type, string), MethodInfo>();

            public static Messages For(Type t)
            {
                if (cache.TryGetValue(t, out var m)) return m;
                return cache[t] = new Messages
                {
                    Awake = Find(t, "Awake", null), OnEnable = Find(t, "OnEnable", null), OnDisable = Find(t, "OnDisable", null),
                    Start = Find(t, "Start", null), Update = Find(t, "Update", null), FixedUpdate = Find(t, "FixedUpdate", null),
                    OnApplicationPause = Find(t, "OnApplicationPause", typeof(bool)),
                    OnApplicationFocus = Find(t, "OnApplicationFocus", typeof(bool)), OnMouseDown = Find(t, "OnMouseDown", null),
                    OnMouseUp = Find(t, "OnMouseUp", null), OnMouseUpAsButton = Find(t, "OnMouseUpAsButton", null),
                };
            }

            public static MethodInfo Find(Type type, string name, Type arg)
            {
                if (arg == null && named.TryGetValue((type, name), out var hit)) return hit;
                MethodInfo found = null;
                for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, arg == null ? Type.EmptyTypes : new[] { arg }, null);
                if (arg == null) named[(type, name)] = found;
                return found;
            }
        }
    }
}
