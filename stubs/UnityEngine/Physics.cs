// Stand-in for the game engine's physics (UnityEngine), plainly: every collider is a sphere of a
// given radius around its object; a Rigidbody moves by its velocity with gravity each fixed step,
// and colliders that come to touch get OnCollisionEnter on both objects. Not the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool enabled = true;
        internal Vector3 center => transform.position;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
        public bool freezeRotation;
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
        public Transform transform => collider.transform;
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit
    {
        public Transform transform => collider ? collider.transform : null;
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> All() =>
            Host.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c && c.enabled).ToList();

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            All().Where(c => Vector3.Distance(c.center, position) <= radius + c.radius).ToArray();

        public static void IgnoreCollision(Collider a, Collider b)
        {
            ignored.Add((a, b));
            ignored.Add((b, a));
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) =>
            Cast(origin, direction.normalized, distance, out hit);

        /// <summary>
        /// layerMask is ignored in this stub, so every enabled collider can be hit, unlike Unity,
        /// which only tests colliders on layers in the mask.
        /// </summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask) =>
            Cast(start, (end - start).normalized, Vector3.Distance(start, end), out hit);

        // The nearest sphere on the ray; one that holds the ray's start is not met, as in the engine.
        static bool Cast(Vector3 origin, Vector3 dir, float maxDistance, out RaycastHit hit)
        {
            hit = default;
            var best = float.MaxValue;
            foreach (var c in All())
            {
                var oc = origin - c.center;
                if (oc.magnitude <= c.radius) continue;
                var b = Vector3.Dot(oc, dir);
                var disc = b * b - (oc.magnitude * oc.magnitude - c.radius * c.radius);
                if (disc < 0) continue;
                var t = -b - (float)System.Math.Sqrt(disc);
                if (t < 0 || t > maxDistance || t >= best) continue;
                best = t;
                hit = new RaycastHit { collider = c, point = origin + dir * t, distance = t };
            }
            return hit.collider != null;
        }

        internal static void Step(float dt)
        {
            var bodies = Host.Live().SelectMany(g => g.components.OfType<Rigidbody>()).Where(r => r).ToList();
            var before = bodies.ToDictionary(r => r, r => r.transform.position);
            foreach (var r in bodies.Where(r => !r.isKinematic))
            {
                if (r.useGravity) r.velocity += gravity * dt;
                // Bodies pass through each other in this stub: touching only sends
                // OnCollisionEnter, while Unity's solver also pushes colliding bodies apart and
                // changes their velocities.
                r.transform.position += r.velocity * dt;
            }
            var all = All();
            foreach (var r in bodies)
            {
                var a = r.collider;
                if (!a || !a.enabled) continue;
                foreach (var b in all)
                {
                    if (b == a || ignored.Contains((a, b)) || !a || !b) continue;
                    var key = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
                    var dist = Vector3.Distance(a.center, b.center);
                    if (dist > a.radius + b.radius) { touching.Remove(key); continue; }
                    if (!touching.Add(key)) continue;
                    // Met on the side it came from.
                    var normal = (before[r] - b.center).normalized;
                    var point = b.center + normal * b.radius;
                    var ca = new Collision { collider = b, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
                    var cb = new Collision { collider = a, contacts = new[] { new ContactPoint { point = point, normal = -normal } } };
                    Messages.Send(a.gameObject, "OnCollisionEnter", ca, true, false, false);
                    Messages.Send(b.gameObject, "OnCollisionEnter", cb, true, false, false);
                }
            }
        }
    }
}
