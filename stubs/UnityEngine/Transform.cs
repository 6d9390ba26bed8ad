// Stand-in for Unity's engine (UnityEngine): Transform and RectTransform (rotation kept, never applied).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform par;
        internal List<Transform> kids = new List<Transform>();
        internal Vector3 lp, ls = Vector3.one, eul;
        public Transform parent { get => par; set => SetParent(value, true); }
        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            for (var a = p; a != null; a = a.par) if (a == this) return;
            Vector3 w = position, s = lossyScale;
            par?.kids.Remove(this);
            par = p;
            p?.kids.Add(this);
            if (worldPositionStays) { position = w; ls = Div(s, p != null ? p.lossyScale : Vector3.one, ls); }
            Engine.Touch(go);
        }
        static float D(float a, float b, float keep) => b == 0 ? keep : a / b;
        static Vector3 Div(Vector3 a, Vector3 b, Vector3 keep) => new Vector3(D(a.x, b.x, keep.x), D(a.y, b.y, keep.y), D(a.z, b.z, keep.z));
        public Vector3 localPosition { get => lp; set => lp = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 lossyScale => par == null ? ls : Vector3.Scale(par.lossyScale, ls);
        public Vector3 position
        {
            // The world position is built from parent positions and scales only, and the stored
            // rotation plays no part. In Unity a parent's rotation also moves its children.
            get => par == null ? lp : par.position + Vector3.Scale(par.lossyScale, lp);
            set => lp = par == null ? value : Div(value - par.position, par.lossyScale, lp);
        }
        public Vector3 localEulerAngles { get => eul; set => eul = value; }
        public Vector3 eulerAngles { get => eul; set => eul = value; }
        /// <summary>
        /// Forward is fixed to the world forward axis here, whatever the rotation. In Unity it
        /// follows the transform's rotation.
        /// </summary>
        public Vector3 forward => Vector3.forward;
        public void Rotate(Vector3 eulers) => eul += eulers;
        public void Rotate(Vector3 axis, float angle) => eul += axis * angle;
        public int childCount => kids.Count;
        public Transform GetChild(int index) => kids[index];
        public int GetSiblingIndex() => par == null ? 0 : par.kids.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            if (par == null) return;
            par.kids.Remove(this);
            par.kids.Insert(Mathf.Clamp(index, 0, par.kids.Count), this);
        }
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
                if ((t = t.kids.Find(k => k.name == part)) == null) return null;
            return t;
        }
        public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta, anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition { get => lp; set => lp = new Vector3(value.x, value.y, lp.z); }
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
    }
}
