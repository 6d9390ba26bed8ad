// Stand-in for Unity's engine (UnityEngine): the frame loop, messages, Invoke, coroutines, Destroy and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Inv { public MonoBehaviour o; public string n; public double due; }
        class Fade { public Graphic g; public Color from, to; public float dur, el; public bool real, alpha; }
        class Scope : IDisposable { public Action a; public void Dispose() { a?.Invoke(); a = null; } }

        internal static List<GameObject> objs = new List<GameObject>();
        internal static List<MonoBehaviour> mbs = new List<MonoBehaviour>();
        internal static List<Inv> invokes = new List<Inv>();
        internal static List<Coroutine> cos = new List<Coroutine>();
        internal static List<(Object o, double due)> dq = new List<(Object, double)>();
        static List<Fade> fades = new List<Fade>();
        static List<GameObject> pending = new List<GameObject>();
        static int assets, defer;
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string), MethodInfo> mc = new Dictionary<(Type, string), MethodInfo>();

        public static event Action Tick;
        public static IReadOnlyList<GameObject> Roots => objs.Where(g => g.tr.par == null && !g.dead).ToList();
        public static IDisposable BuildAssets() { assets++; return new Scope { a = () => assets-- }; }

        public static void Frame()
        {
            Time.Advance();
            Input.Begin();
            AndroidJavaClass.Deliver();
            // Start is called as a plain method, and any enumerator it returns is dropped. An
            // IEnumerator Start therefore never runs its body here, whereas Unity runs such a
            // Start as a coroutine.
            foreach (var m in mbs.ToArray()) if (m.on && !m.started && !m.dead) { m.started = true; Call(m, "Start"); }
            Rigidbody2D.all.RemoveAll(b => b.dead);
            foreach (var b in Rigidbody2D.all.ToArray())
                if (b.go.live) { b.velocity.y -= 981 * b.gravityScale * Time.deltaTime; b.transform.position += (Vector3)(b.velocity * Time.deltaTime); }
            Each("Update");
            foreach (var c in cos.ToArray())
                if (!c.done && (c.kind == 0 && c.frame < Time.frameCount || c.kind == 1 && c.due <= Time.t + 1e-5 || c.kind == 3 && c.wait.done)) Step(c);
            foreach (var i in invokes.Where(i => i.due <= Time.t + 1e-5).OrderBy(i => i.due).ToArray())
            {
                if (!invokes.Remove(i) || i.o.dead) continue;
                if (M(i.o.GetType(), i.n) == null) Debug.LogError("Trying to Invoke method: " + i.o.GetType().Name + "." + i.n + " couldn't be called.");
                else Call(i.o, i.n);
            }
            invokes.RemoveAll(i => i.o.dead);
            Each("LateUpdate");
            Tick?.Invoke();
            foreach (var f in fades.ToArray())
            {
                // A fade that ignores time scale advances a fixed 1/60 second per frame here,
                // whatever real time has passed. Unity's CrossFadeColor with ignoreTimeScale uses
                // unscaled real time.
                f.el += f.real ? 1f / 60 : Time.deltaTime;
                float p = f.dur <= 0 ? 1 : Mathf.Clamp01(f.el / f.dur);
                Set(f.g, Color.Lerp(f.from, f.to, p), f.alpha);
                if (p >= 1 || f.g.dead) fades.Remove(f);
            }
            foreach (var c in cos.ToArray()) if (!c.done && c.kind == 2) Step(c);
            cos.RemoveAll(c => c.done);
            if (SceneManager.req >= 0)
            {
                int i = SceneManager.req;
                SceneManager.req = -1;
                foreach (var r in Roots) if (!r.keep) Kill(r);
                if (!SceneManager.builders.TryGetValue(i, out var b)) Debug.LogError("no scene " + i);
                else { defer++; try { b(); } finally { EndDefer(); } }
            }
            foreach (var d in dq.ToArray()) if (d.due <= Time.t + 1e-5) { dq.Remove(d); Kill(d.o); }
            Input.End();
        }

        public static void Quit()
        {
            foreach (var m in mbs.ToArray()) if (m.awoken && !m.dead) Call(m, "OnApplicationQuit");
            foreach (var r in Roots) Kill(r);
            invokes.Clear(); cos.Clear(); dq.Clear(); fades.Clear(); AndroidJavaClass.queue.Clear(); SceneManager.req = -1;
            PlayerPrefs.Save();
        }

        static void Each(string msg) { foreach (var m in mbs.ToArray()) if (m.on && m.started && !m.dead) Call(m, msg); }

        internal static IEnumerable<GameObject> Tree()
        {
            var st = new Stack<GameObject>(objs.Where(g => g.tr.par == null && g.live).Reverse());
            while (st.Count > 0)
            {
                var g = st.Pop();
                yield return g;
                for (int i = g.tr.kids.Count - 1; i >= 0; i--) if (g.tr.kids[i].go.self) st.Push(g.tr.kids[i].go);
            }
        }

        internal static void Register(GameObject g) { if (assets > 0) g.asset = true; else objs.Add(g); }

        internal static void Added(MonoBehaviour m)
        {
            if (m.go.asset) return;
            mbs.Add(m);
            if (defer > 0) pending.Add(m.go); else Check(m);
        }

        internal static void Touch(GameObject g)
        {
            if (g.asset) return;
            if (defer > 0) pending.Add(g); else Refresh(g);
        }

        internal static void Defer() => defer++;
        internal static void EndDefer()
        {
            if (--defer > 0) return;
            var p = pending;
            pending = new List<GameObject>();
            var set = new HashSet<GameObject>(p);
            var done = new HashSet<GameObject>();
            foreach (var g in p)
            {
                GameObject top = null;
                for (var a = g; a != null; a = a.tr.par?.go)
                {
                    if (done.Contains(a)) { top = null; break; }
                    if (set.Contains(a)) top = a;
                }
                if (top != null) { done.Add(top); Refresh(top); }
            }
        }

        static void Refresh(GameObject g)
        {
            if (g.dead) return;
            foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour m) Check(m);
            foreach (var k in g.tr.kids.ToArray()) Refresh(k.go);
        }

        internal static void Check(MonoBehaviour m)
        {
            if (m.dead || m.go.asset) return;
            if (defer > 0) { pending.Add(m.go); return; }
            if (!m.go.live)
            {
                if (m.on) { m.on = false; Call(m, "OnDisable"); }
                m.StopAllCoroutines();
                return;
            }
            if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
            bool want = m.en && m.go.live && !m.dead;
            if (want != m.on) { m.on = want; Call(m, want ? "OnEnable" : "OnDisable"); }
        }

        internal static void Kill(Object o)
        {
            if (o == null) return;
            if (o is GameObject g)
            {
                if (g.dying) return;
                var all = new List<GameObject>();
                void Collect(GameObject x) { all.Add(x); x.dying = true; foreach (var k in x.tr.kids) Collect(k.go); }
                Collect(g);
                var ms = all.SelectMany(x => x.comps.OfType<MonoBehaviour>()).ToArray();
                foreach (var m in ms) if (m.on) { m.on = false; Call(m, "OnDisable"); }
                foreach (var m in ms) if (m.awoken && !m.dead) Call(m, "OnDestroy");
                foreach (var x in all) { x.dead = true; foreach (var c in x.comps) c.dead = true; }
                foreach (var m in ms) m.StopAllCoroutines();
                g.tr.par?.kids.Remove(g.tr);
                objs.RemoveAll(x => x.dead);
                mbs.RemoveAll(x => x.dead);
            }
            else if (o is Component c)
            {
                if (c is Transform) return;
                if (c is MonoBehaviour m)
                {
                    if (m.on) { m.on = false; Call(m, "OnDisable"); }
                    if (m.awoken) Call(m, "OnDestroy");
                    m.StopAllCoroutines();
                    mbs.Remove(m);
                }
                c.dead = true;
                c.go.comps.Remove(c);
            }
            else o.dead = true;
        }

        internal static MethodInfo M(Type t, string n)
        {
            if (mc.TryGetValue((t, n), out var m)) return m;
            for (var x = t; m == null && x != null; x = x.BaseType)
                m = x.GetMethods(All).FirstOrDefault(q => q.Name == n && q.GetParameters().Length < 2 && !q.IsGenericMethodDefinition);
            return mc[(t, n)] = m;
        }

        internal static object Call(object o, string n, object arg = null)
        {
            var m = M(o.GetType(), n);
            if (m == null) return null;
            try { return m.Invoke(o, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Err(e.InnerException); return null; }
        }

        static void Err(Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());

        internal static void Step(Coroutine co)
        {
            while (!co.done)
            {
                var e = co.st.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x) { Err(x); co.st.Clear(); more = false; }
                if (co.done) return;
                if (!more)
                {
                    if (co.st.Count > 0) co.st.Pop();
                    if (co.st.Count > 0) continue;
                    co.done = true;
                    co.o.cos.Remove(co);
                    foreach (var c in cos.ToArray()) if (!c.done && c.kind == 3 && c.wait == co) Step(c);
                    return;
                }
                var y = e.Current;
                if (y is IEnumerator n) { co.st.Push(n); continue; }
                co.frame = Time.frameCount;
                co.kind = y is WaitForSeconds ? 1 : y is WaitForEndOfFrame ? 2 : y is Coroutine ? 3 : 0;
                if (y is WaitForSeconds w) co.due = Time.t + w.s;
                co.wait = y as Coroutine;
                return;
            }
        }

        internal static void CrossFade(Graphic g, Color to, float dur, bool real, bool alpha)
        {
            fades.RemoveAll(f => f.g == g);
            if (dur <= 0 || !g.go.activeInHierarchy) Set(g, to, alpha);
            else fades.Add(new Fade { g = g, from = g.cr, to = to, dur = dur, real = real, alpha = alpha });
        }
        static void Set(Graphic g, Color c, bool alpha) { if (!alpha) c.a = g.cr.a; g.cr = c; }
    }
}
