// Stand-in for Unity's physics, done plainly: box colliders are axis-aligned boxes from position
// and localScale, a Rigidbody falls under gravity and rests on a solid box below it, triggers and
// collisions between a Rigidbody and other colliders send their messages, and a ray finds boxes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        /// <summary>The box's middle, from the object's position; its size is the localScale.</summary>
        public Vector3 center;

        /// <summary>
        /// The box ignores rotation and any size of its own: its extent is the object's localScale,
        /// unlike a Unity BoxCollider, whose size is set apart from the transform's scale.
        /// </summary>
        internal Vector3 Min => transform.position + center - transform.localScale / 2;
        internal Vector3 Max => transform.position + center + transform.localScale / 2;
        internal Rigidbody Body => GetComponent<Rigidbody>();
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        /// <summary>A kinematic body is moved only by scripts; it still meets triggers.</summary>
        public bool isKinematic;
        internal Vector3 force;

        /// <summary>
        /// The force is added to the velocity each second with no mass, unlike Unity's default
        /// ForceMode.Force, which divides it by the body's mass.
        /// </summary>
        public void AddForce(Vector3 f) => force += f;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).ToList();

        static bool Overlap(Collider a, Collider b, float margin)
        {
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            return amin.x < bmax.x + margin && bmin.x < amax.x + margin && amin.y < bmax.y + margin
                && bmin.y < amax.y + margin && amin.z < bmax.z + margin && bmin.z < amax.z + margin;
        }

        internal static void Step(float dt)
        {
            var colliders = Colliders();
            var bodyOf = colliders.ToDictionary(c => c, c => c.Body);
            foreach (var body in bodyOf.Values.Where(b => b != null && !b.isKinematic).Distinct())
            {
                if (body.useGravity) body.velocity += gravity * dt;
                body.velocity += body.force * dt;
                body.force = Vector3.zero;
                // A fast body moves in short pieces, so that it can't pass through a box in one step.
                int pieces = System.Math.Max(1, (int)System.Math.Ceiling(body.velocity.magnitude * dt / 0.2f));
                var solidsOwned = body.GetComponents<Collider>().Where(c => !c.isTrigger).ToList();
                for (int k = 0; k < pieces; k++)
                {
                    body.transform.position += body.velocity * (dt / pieces);
                    foreach (var own in solidsOwned)
                        foreach (var solid in colliders.Where(c => !c.isTrigger && bodyOf[c] == null && Overlap(own, c, 0)))
                        {
                            // Only a body coming from above is stopped: it is set on the box's top.
                            float bottom = own.Min.y, top = solid.Max.y;
                            // A body whose bottom is below the box's middle is left inside it and
                            // passes through, unlike Unity, which pushes bodies out of solids on
                            // any side.
                            if (bottom < (solid.Min.y + top) / 2) continue;
                            body.transform.position += new Vector3(0, top - bottom, 0);
                            if (body.velocity.y < 0) body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
                        }
                }
            }

            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = bodyOf[a], rb = bodyOf[b];
                    if (ra == null && rb == null || ra == rb) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    bool solid = !trigger && (ra != null && !ra.isKinematic || rb != null && !rb.isKinematic);
                    if ((trigger || solid) && Overlap(a, b, trigger ? 0 : 0.01f)) now.Add((a, b));
                }
            foreach (var (a, b) in now.Where(p => !contacts.Contains(p)).ToList())
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Engine.SendTo(a.gameObject, "OnTriggerEnter", b);
                    Engine.SendTo(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    Engine.SendTo(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, collider = b });
                    Engine.SendTo(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, collider = a });
                }
            }
            // Only trigger exits are sent here; Unity also sends OnCollisionExit when a collision
            // ends, which this stub never does.
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p)).ToList())
                if ((a.isTrigger || b.isTrigger) && !a.destroyed && !b.destroyed)
                {
                    Engine.SendTo(a.gameObject, "OnTriggerExit", b);
                    Engine.SendTo(b.gameObject, "OnTriggerExit", a);
                }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        /// <summary>The nearest solid box along the ray; a box holding the ray's origin is passed over.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            // Trigger colliders are skipped, whereas Unity's Raycast hits triggers by default.
            foreach (var c in Colliders().Where(c => !c.isTrigger))
            {
                float near = 0, far = float.MaxValue;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                Vector3 min = c.Min, max = c.Max;
                float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
                bool inside = true, miss = false;
                for (int k = 0; k < 3 && !miss; k++)
                {
                    inside &= o[k] > lo[k] && o[k] < hi[k];
                    if (d[k] == 0) { miss = o[k] < lo[k] || o[k] > hi[k]; continue; }
                    float t1 = (lo[k] - o[k]) / d[k], t2 = (hi[k] - o[k]) / d[k];
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                    miss = near > far;
                }
                if (miss || inside) continue;
                float distance = near * ray.direction.magnitude;
                if (distance < hit.distance) hit = new RaycastHit { distance = distance, collider = c };
            }
            return hit.collider != null;
        }
    }
}
