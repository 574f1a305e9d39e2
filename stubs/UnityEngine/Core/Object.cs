// Stand-in for UnityEngine.Object (Unity engine, not rebuilt): name, Instantiate (deep copy), Destroy, DontDestroyOnLoad, fake null.
using System;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        static int lastId;
        readonly int instanceId = --lastId;

        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsDead(Object o) => (object)o == null || o.destroyed;

        public static implicit operator bool(Object o) => !IsDead(o);

        public static bool operator ==(Object a, Object b)
        {
            bool deadA = IsDead(a), deadB = IsDead(b);
            if (deadA || deadB) return deadA && deadB;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public int GetInstanceID() => instanceId;
        public override string ToString() => (name ?? "") + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original, null, null, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.Clone(original, parent, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Engine.Clone(original, null, position, rotation);

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t) => Engine.QueueDestroy(obj, t);

        public static void DontDestroyOnLoad(Object target) => Engine.KeepOnLoad(target);
    }
}
