// Stand-in for Unity's engine (UnityEngine): Instantiate, a deep copy of a hierarchy with its references remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    public partial class Object
    {
        public static Object Instantiate(Object original) => Clone(original, null);
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent);
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent);

        const BindingFlags F = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly MethodInfo MC = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly object Skip = new object();

        static Object Clone(Object o, Transform parent)
        {
            if (o == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = o as GameObject ?? (o as Component)?.go;
            // An object that is neither a GameObject nor a Component gets a shallow
            // MemberwiseClone here, so reference fields such as lists stay shared with the
            // original. Unity instead makes a copy from the object's serialized data.
            if (src == null) { var c = (Object)MC.Invoke(o, null); c.nm = o.nm + "(Clone)"; return c; }
            Engine.Defer();
            try
            {
                var map = new Dictionary<Object, Object>();
                var root = Build(src, map);
                foreach (var kv in map.ToArray())
                    if (kv.Key is Component s && !(s is Transform)) Copy(s, (Component)kv.Value, map);
                root.nm = src.nm + "(Clone)";
                if (parent != null) root.tr.SetParent(parent, false);
                else root.tr.lp = src.tr.position;
                return map[o];
            }
            finally { Engine.EndDefer(); }
        }

        static GameObject Build(GameObject s, Dictionary<Object, Object> map)
        {
            var g = new GameObject(s.nm) { tag = s.tag, self = s.self };
            RectTransform a = (RectTransform)s.tr, b = (RectTransform)g.tr;
            b.lp = a.lp; b.ls = a.ls; b.eul = a.eul; b.sizeDelta = a.sizeDelta; b.anchorMin = a.anchorMin; b.anchorMax = a.anchorMax; b.pivot = a.pivot;
            map[s] = g;
            map[a] = b;
            foreach (var c in s.comps.Skip(1).ToArray())
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                map[c] = n;
                g.Attach(n);
            }
            foreach (var k in s.tr.kids.ToArray())
            {
                var kg = Build(k.go, map);
                kg.tr.par = g.tr;
                g.tr.kids.Add(kg.tr);
            }
            return g;
        }

        static void Copy(Component s, Component d, Dictionary<Object, Object> map)
        {
            bool own = s.GetType().Assembly == typeof(Object).Assembly;
            for (var t = s.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(F))
                    if (Ser(f, own))
                    {
                        var v = Remap(f.GetValue(s), map);
                        if (v != Skip) f.SetValue(d, v);
                    }
            if (s is Behaviour b) ((Behaviour)d).en = b.en;
        }

        static bool Ser(FieldInfo f, bool own) =>
            !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (own || f.IsPublic || f.IsDefined(typeof(SerializeField)));

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: case string _: return v;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case UnityEventBase e:
                    var ne = (UnityEventBase)Activator.CreateInstance(e.GetType(), true);
                    foreach (var d in e.calls) ne.calls.Add(Relink(d, map));
                    return ne;
                case Delegate _: return Skip;
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) { var x = Remap(a.GetValue(i), map); if (x != Skip) na.SetValue(x, i); }
                    return na;
            }
            var t = v.GetType();
            if (t.IsValueType) return v;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) { var y = Remap(x, map); nl.Add(y == Skip ? null : y); }
                return nl;
            }
            if (!t.IsDefined(typeof(SerializableAttribute), false) || t.Namespace?.StartsWith("System") == true) return Skip;
            var c = MC.Invoke(v, null);
            for (var bt = t; bt != null; bt = bt.BaseType)
                foreach (var f in bt.GetFields(F))
                    if (Ser(f, false))
                    {
                        var y = Remap(f.GetValue(v), map);
                        if (y != Skip) f.SetValue(c, y);
                    }
            return c;
        }

        static Delegate Relink(Delegate d, Dictionary<Object, Object> map)
        {
            Delegate r = null;
            foreach (var x in d.GetInvocationList())
            {
                var nt = Target(x.Target, map);
                r = Delegate.Combine(r, nt == x.Target ? x : Delegate.CreateDelegate(x.GetType(), nt, x.Method));
            }
            return r;
        }

        static object Target(object t, Dictionary<Object, Object> map)
        {
            if (t is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (t == null || t is string || t.GetType().IsValueType) return t;
            var fs = t.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (fs.Length == 0) return t;
            var c = MC.Invoke(t, null);
            foreach (var f in fs)
            {
                var v = f.GetValue(t);
                if (v is Object || v != null && v.GetType().IsDefined(typeof(CompilerGeneratedAttribute))) f.SetValue(c, Target(v, map));
                else if (v is Delegate d) f.SetValue(c, Relink(d, map));
            }
            return c;
        }
    }
}
