// Stand-in for Unity's physics (plain, no forces): box colliders, overlap and ray queries, trigger
// and collision messages when two boxes begin to overlap, and a NavMeshAgent that walks straight.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        internal virtual Vector3 Extent => Vector3.one;
        /// <summary>
        /// The box is centred on the transform and ignores rotation and any collider centre offset,
        /// whereas Unity's bounds enclose the rotated collider around its centre.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.Scale(Extent, transform.lossyScale));
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 Extent => size;
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        internal override Vector3 Extent => Vector3.one * (2 * radius);
    }

    public class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        internal override Vector3 Extent => new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
    }

    public class Collision
    {
        internal Collision(Collider other) => collider = other;

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public struct LayerMask
    {
        public int value { get; set; }

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders(int layerMask) => Host.Live().OfType<Collider>()
            .Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0).ToList();

        /// <summary>
        /// Tests only each collider's axis-aligned box, so spheres and capsules count as their
        /// enclosing boxes, unlike Unity, which uses the real shape.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Colliders(layerMask).Where(c =>
            {
                Bounds b = c.bounds;
                var closest = new Vector3(Mathf.Clamp(position.x, b.min.x, b.max.x),
                    Mathf.Clamp(position.y, b.min.y, b.max.y), Mathf.Clamp(position.z, b.min.z, b.max.z));
                return (closest - position).sqrMagnitude <= radius * radius;
            }).ToArray();
        }

        /// <summary>
        /// An origin inside a box hits at distance 0 here; Unity's Raycast does not report
        /// colliders that contain its origin.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            var d = direction.normalized;
            float best = float.MaxValue;
            foreach (var c in Colliders(layerMask))
            {
                Bounds b = c.bounds;
                double near = 0, far = maxDistance;
                float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z };
                float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(v[i]) < 1e-9f)
                    {
                        if (o[i] < lo[i] || o[i] > hi[i]) near = far + 1;
                        continue;
                    }
                    double t1 = (lo[i] - o[i]) / v[i], t2 = (hi[i] - o[i]) / v[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < best)
                {
                    best = (float)near;
                    hitInfo = new RaycastHit { collider = c, distance = best };
                }
            }
            return hitInfo.collider != null;
        }

        static bool HasBody(Collider c)
        {
            for (var t = c.transform; t != null; t = t.parent)
                if (t.GetComponent<Rigidbody>() != null) return true;
            return false;
        }

        /// <summary>
        /// Only Enter messages are sent. Unity also sends Stay and Exit messages.
        /// </summary>
        internal static void Step()
        {
            var cols = Colliders(-1);
            var now = new HashSet<(Collider, Collider)>();
            var began = new List<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (!(HasBody(a) || HasBody(b)) || !a.bounds.Intersects(b.bounds)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b)) && !touching.Contains((b, a))) began.Add((a, b));
                }
            touching = now;
            foreach (var (a, b) in began)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                foreach (var (self, other) in new[] { (a, b), (b, a) })
                    if (a.enabled && b.enabled)
                        foreach (var c in self.gameObject.components.ToList())
                            Host.Send(c, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)other : new Collision(other));
            }
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3? target;

        public Vector3 destination { get => target ?? transform.position; set => target = value; }
        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public bool isStopped { get; set; }
        public float remainingDistance => target == null ? 0 : Vector3.Distance(transform.position, target.Value);

        /// <summary>
        /// Moves in a straight line at full speed and ignores stoppingDistance, while a Unity agent
        /// follows a NavMesh path and halts within stoppingDistance.
        /// </summary>
        void Update()
        {
            if (isStopped || target == null) return;
            var way = target.Value - transform.position;
            transform.position = Vector3.MoveTowards(transform.position, target.Value, speed * Time.deltaTime);
            if (way.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(way);
        }
    }
}
