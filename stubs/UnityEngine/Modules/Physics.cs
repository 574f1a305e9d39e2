// Stand-in for UnityEngine.Collider and BoxCollider (Unity engine, not rebuilt): no physics; the physics step only sends OnTriggerEnter(Collider) when two active boxes start to overlap.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    // a box around the object's position (unrotated, unscaled): the scene sets center and size
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        // run after FixedUpdate: a pair that overlaps now and did not before gets OnTriggerEnter on both objects' scripts
        internal static void Step()
        {
            var boxes = new List<BoxCollider>();
            foreach (var go in Engine.objects)
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is BoxCollider box && !box.destroyed) boxes.Add(box);
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            foreach (var a in boxes)
            {
                if (!Receives(a)) continue;
                foreach (var b in boxes)
                    if (b.owner != a.owner && Overlap(a, b) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        Send(a, b);
                    }
            }
            touching = now;
        }

        static bool Receives(BoxCollider box) => box.owner.components.Exists(c => c is MonoBehaviour && Method(c) != null);

        static MethodInfo Method(Component c) =>
            c.GetType().GetMethod("OnTriggerEnter", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Collider) }, null);

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 d = (a.transform.position + a.center) - (b.transform.position + b.center);
            return System.Math.Abs(d.x) * 2f < a.size.x + b.size.x && System.Math.Abs(d.y) * 2f < a.size.y + b.size.y
                && System.Math.Abs(d.z) * 2f < a.size.z + b.size.z;
        }

        static void Send(BoxCollider to, BoxCollider other)
        {
            foreach (var c in to.owner.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && mb.isActiveAndEnabled && !other.destroyed && Method(c) is MethodInfo m)
                    Engine.Call(mb, m, new object[] { other });
        }
    }
}
