// Stand-in for UnityEngine's Transform and RectTransform (Unity engine, not rebuilt): hierarchy, local/world position, rotation, scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> kids = new List<Transform>();   // children in sibling order
        internal readonly List<Transform> hidden = new List<Transform>(); // blanks made for serialized fields
        Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 scale = Vector3.one;
        Vector3? eulerHint; // the local euler angles last set, returned as set (as Unity does)

        internal Transform() { }

        public Transform parent { get => parentT; set => SetParent(value, true); }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays) => Engine.SetParent(this, p, worldPositionStays);

        internal void Reparent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, s = lossyScale;
            Quaternion rot = rotation;
            if (parentT != null) { parentT.kids.Remove(this); parentT.hidden.Remove(this); }
            parentT = p;
            owner.fieldBlank = false;
            if (p != null) p.kids.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
            }
        }

        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public int childCount => kids.Count;

        // past what exists, blank children are added (a scene would hold them)
        public Transform GetChild(int index)
        {
            if (index < 0) throw new ArgumentOutOfRangeException(nameof(index));
            while (kids.Count <= index)
                new GameObject("child" + kids.Count).transform.Reparent(this, false);
            return kids[index];
        }

        // by name or path; missing parts are added as blank children
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                Transform next = t.kids.Find(k => k.owner.name == part) ?? t.hidden.Find(k => k.owner.name == part);
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.Reparent(t, false);
                }
                t = next;
            }
            return t;
        }

        public IEnumerator GetEnumerator() => new List<Transform>(kids).GetEnumerator();

        public void SetSiblingIndex(int index)
        {
            if (parentT == null || !parentT.kids.Remove(this)) return;
            parentT.kids.Insert(Math.Clamp(index, 0, parentT.kids.Count), this);
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        internal Quaternion localRotation { get => localRot; set { localRot = value; eulerHint = null; } }
        public Vector3 localScale { get => scale; set => scale = value; }

        public Vector3 localEulerAngles
        {
            get => eulerHint ?? localRot.eulerAngles;
            set { localRot = Quaternion.Euler(value); eulerHint = value; }
        }

        public Vector3 position
        {
            get => parentT == null ? localPos : parentT.TransformPoint(localPos);
            set => localPos = parentT == null ? value : parentT.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentT == null ? localRot : parentT.rotation * localRot;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        internal Vector3 lossyScale => parentT == null ? scale : Vector3.Scale(parentT.lossyScale, scale);
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localPos + localRot * Vector3.Scale(scale, p);
            return parentT == null ? v : parentT.TransformPoint(v);
        }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = (parentT == null ? p : parentT.InverseTransformPoint(p)) - localPos;
            v = Quaternion.Inverse(localRot) * v;
            return new Vector3(Div(v.x, scale.x), Div(v.y, scale.y), Div(v.z, scale.z));
        }

        public void Translate(Vector3 t) => position += rotation * t;

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(dir);
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
    }
}
