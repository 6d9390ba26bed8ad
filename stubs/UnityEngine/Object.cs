// Stand-in for Unity's engine (UnityEngine): objects, game objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Object
    {
        internal bool dead;
        internal string nm = "";
        public string name { get => this is Component c ? c.go.nm : nm; set { if (this is Component c) c.go.nm = value; else nm = value; } }
        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.dead, bn = (object)b == null || b.dead;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override string ToString() => name + " (" + GetType().FullName + ")";
        public static void Destroy(Object obj, float t = 0) { if (obj != null) Engine.dq.Add((obj, Time.t + t)); }
        public static void DestroyImmediate(Object obj) => Engine.Kill(obj);
        public static void DontDestroyOnLoad(Object obj)
        {
            var g = obj as GameObject ?? (obj as Component)?.go;
            if (g == null) return;
            while (g.tr.par != null) g = g.tr.par.go;
            g.keep = true;
        }
        public static Object FindObjectOfType(Type t) => Found(t).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object[] FindObjectsOfType(Type t) => Found(t).ToArray();
        static IEnumerable<Object> Found(Type t) =>
            Engine.objs.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.comps.ToArray()).Where(c => !c.dead && t.IsInstanceOfType(c));
    }

    public sealed class GameObject : Object
    {
        internal List<Component> comps = new List<Component>();
        internal bool self = true, asset, keep, dying;
        internal Transform tr;
        public string tag = "Untagged";
        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            nm = name;
            Engine.Register(this);
            // Every GameObject gets a RectTransform here. In Unity a new GameObject gets a plain
            // Transform, and only UI objects carry a RectTransform.
            tr = new RectTransform { go = this };
            comps.Add(tr);
        }
        public Transform transform => tr;
        public GameObject gameObject => this;
        public bool activeSelf => self;
        public bool activeInHierarchy => self && !dead && (tr.par == null || tr.par.go.activeInHierarchy);
        internal bool live => !asset && activeInHierarchy;
        public void SetActive(bool value) { if (self == value) return; self = value; Engine.Touch(this); }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            Attach(c);
            return c;
        }
        internal void Attach(Component c)
        {
            c.go = this;
            comps.Add(c);
            if (c is MonoBehaviour m) Engine.Added(m);
        }
        public Component GetComponent(Type t) => comps.FirstOrDefault(c => !c.dead && t.IsInstanceOfType(c));
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() => comps.Where(c => !c.dead && c is T).Cast<T>().ToArray();
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            var c = GetComponent<T>();
            if (c != null) return c;
            foreach (var k in tr.kids) if ((c = k.go.GetComponentInChildren<T>()) != null) return c;
            return default;
        }
        public T GetComponentInParent<T>()
        {
            for (var t = tr; t != null; t = t.par)
            {
                var c = t.go.GetComponent<T>();
                if (c != null && t.go.activeInHierarchy) return c;
            }
            return default;
        }
        public void SendMessage(string methodName, object value = null)
        {
            bool any = false;
            foreach (var c in comps.ToArray())
                if (c is MonoBehaviour && !c.dead && Engine.M(c.GetType(), methodName) != null) { any = true; Engine.Call(c, methodName, value); }
            if (!any) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public static GameObject Find(string name) => Engine.Tree().FirstOrDefault(g => g.nm == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Tree().FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Tree().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started, on;
        public GameObject gameObject => go;
        public Transform transform => go.tr;
        public string tag { get => go.tag; set => go.tag = value; }
        public Component GetComponent(Type t) => go.GetComponent(t);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public void SendMessage(string methodName, object value = null) => go.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        internal bool en = true;
        public bool enabled { get => en; set { if (en == value) return; en = value; if (this is MonoBehaviour m) Engine.Check(m); } }
        public bool isActiveAndEnabled => en && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> cos = new List<Coroutine>();
        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Inv { o = this, n = methodName, due = Time.t + time });
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => ReferenceEquals(i.o, this));
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => ReferenceEquals(i.o, this) && i.n == methodName);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(Engine.Call(this, methodName) as IEnumerator);
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (!go.live) { Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!"); return null; }
            var co = new Coroutine { o = this };
            co.st.Push(routine);
            cos.Add(co);
            Engine.cos.Add(co);
            Engine.Step(co);
            return co;
        }
        public void StopAllCoroutines() { foreach (var c in cos) c.done = true; cos.Clear(); }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
    }

    public class TextAsset : Object { public string text = ""; }
    public class Sprite : Object { }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.Tree().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;
        public void Play() => Play(0);
        /// <summary>
        /// Play here only sets isPlaying and logs the name and volume, and the delay is ignored. No
        /// sound is produced, and isPlaying never turns false again. Unity plays the clip and
        /// clears isPlaying when playback ends.
        /// </summary>
        public void Play(ulong delay) { isPlaying = true; Debug.Log("play " + name + " volume " + volume); }
    }

    public sealed class Rigidbody2D : Component
    {
        internal static List<Rigidbody2D> all = new List<Rigidbody2D>();
        public float gravityScale = 1;
        public Vector2 velocity;
        public Rigidbody2D() => all.Add(this);
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float s; public WaitForSeconds(float seconds) => s = seconds; }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour o;
        internal Stack<IEnumerator> st = new Stack<IEnumerator>();
        internal bool done;
        internal int kind, frame;
        internal double due;
        internal Coroutine wait;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
