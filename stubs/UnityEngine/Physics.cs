// Stand-in for the engine's physics: sphere and box colliders, rigidbodies moved by velocity,
// gravity and added force at each fixed step, overlaps that push a dynamic body out and raise
// OnCollisionEnter with contact normals, and Raycast with layer masks and a maximum distance.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The queryTriggerInteraction argument is ignored everywhere in this stub. In Unity it decides
    /// whether trigger colliders are hit.
    /// </summary>
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }

    public partial class Collider : Component
    {
        public bool enabled = true;
        public Vector3 center;

        /// <summary>The rigidbody on this object or the nearest parent.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        internal Vector3 worldCenter { get { return transform.TransformPoint(center); } }
    }

    public partial class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal float worldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal Vector3 halfSize { get { Vector3 h = Vector3.Scale(size, transform.lossyScale) * 0.5f; return new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z)); } }

        internal Vector3 Axis(int i) { return transform.rotation * (i == 0 ? Vector3.right : i == 1 ? Vector3.up : Vector3.forward); }

        /// <summary>A world point in the box's own unscaled frame.</summary>
        internal Vector3 Local(Vector3 p) { Vector3 d = p - worldCenter; return new Vector3(Vector3.Dot(d, Axis(0)), Vector3.Dot(d, Axis(1)), Vector3.Dot(d, Axis(2))); }

        internal Vector3 World(Vector3 local) { return worldCenter + Axis(0) * local.x + Axis(1) * local.y + Axis(2) * local.z; }
    }

    public partial class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        [NonSerialized] Vector3 m_Velocity;
        [NonSerialized] internal Vector3 force;

        public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
        /// <summary>
        /// The force is applied as if the body had a mass of 1. Unity divides a force by the
        /// rigidbody's mass.
        /// </summary>
        public void AddRelativeForce(Vector3 f) { force += transform.rotation * f; }
    }

    public partial struct ContactPoint
    {
        public Vector3 point;
        /// <summary>Points from the other collider toward this one.</summary>
        public Vector3 normal;
    }

    /// <summary>What OnCollisionEnter receives: the contacts.</summary>
    public partial class Collision
    {
        public ContactPoint[] contacts;
    }

    public partial struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;

        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static partial class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() { touching.Clear(); }

        public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Raycast(ray.origin, ray.direction, out RaycastHit hit, maxDistance, layerMask, queryTriggerInteraction);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        }

        /// <summary>
        /// The nearest collider on a layer in the mask that the ray enters within maxDistance; a
        /// collider around the origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            bool found = false;
            foreach (Collider c in Engine.Live<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (Cast(c, origin, d, out float distance, out Vector3 normal) && distance <= maxDistance && (!found || distance < hitInfo.distance))
                {
                    found = true;
                    hitInfo = new RaycastHit { collider = c, distance = distance, point = origin + d * distance, normal = normal };
                }
            }
            return found;
        }

        static bool Cast(Collider c, Vector3 origin, Vector3 d, out float distance, out Vector3 normal)
        {
            distance = 0;
            normal = Vector3.zero;
            if (c is SphereCollider s)
            {
                Vector3 m = origin - s.worldCenter;
                float r = s.worldRadius, b = Vector3.Dot(m, d), q = m.sqrMagnitude - r * r;
                if (q <= 0 || b > 0) return false;
                float disc = b * b - q;
                if (disc < 0) return false;
                distance = -b - (float)Math.Sqrt(disc);
                normal = (origin + d * distance - s.worldCenter).normalized;
                return true;
            }
            BoxCollider box = (BoxCollider)c;
            Vector3 o = box.Local(origin), h = box.halfSize;
            Vector3 dir = new Vector3(Vector3.Dot(d, box.Axis(0)), Vector3.Dot(d, box.Axis(1)), Vector3.Dot(d, box.Axis(2)));
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-9f)
                {
                    if (Math.Abs(o[i]) > h[i]) return false;
                    continue;
                }
                float t1 = (-h[i] - o[i]) / dir[i], t2 = (h[i] - o[i]) / dir[i];
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                if (t1 > tmin) { tmin = t1; axis = i; }
                tmax = Math.Min(tmax, t2);
            }
            if (axis < 0 || tmin > tmax || tmin < 0) return false;
            distance = tmin;
            normal = box.Axis(axis) * (dir[axis] > 0 ? -1 : 1);
            return true;
        }

        /// <summary>One fixed step: move the bodies, then push overlaps apart and report new contacts.</summary>
        internal static void Simulate(float dt)
        {
            foreach (Rigidbody body in Engine.Live<Rigidbody>())
            {
                if (!body.isKinematic)
                {
                    body.velocity += ((body.useGravity ? gravity : Vector3.zero) + body.force) * dt;
                    body.transform.position += body.velocity * dt;
                }
                body.force = Vector3.zero;
            }

            List<Collider> colliders = Engine.Live<Collider>().FindAll(c => c.enabled);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            List<(GameObject, Collision)> entered = new List<(GameObject, Collision)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    bool da = ra != null && !ra.isKinematic, db = rb != null && !rb.isKinematic;
                    if (!da && !db || ra != null && ra == rb) continue;
                    if (!Overlap(a, b, out Vector3 n, out float depth, out Vector3 point)) continue;
                    float share = da && db ? 0.5f : 1f;
                    if (da) Push(ra, n * (depth * share), n);
                    if (db) Push(rb, n * (-depth * share), -n);
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Report(entered, a, ra, n, point);
                    Report(entered, b, rb, -n, point);
                }
            }
            touching = now;
            // Only OnCollisionEnter is raised here. Unity also sends OnCollisionStay and
            // OnCollisionExit.
            foreach ((GameObject go, Collision collision) in entered)
                foreach (Component c in go.components.ToArray()) Engine.Call(c, "OnCollisionEnter", collision);
        }

        static void Push(Rigidbody body, Vector3 offset, Vector3 n)
        {
            body.transform.position += offset;
            float into = Vector3.Dot(body.velocity, n);
            if (into < 0) body.velocity -= n * into;
        }

        /// <summary>The collision as `self` sees it, for its object and its rigidbody's object.</summary>
        static void Report(List<(GameObject, Collision)> entered, Collider self, Rigidbody body, Vector3 n, Vector3 point)
        {
            Collision collision = new Collision { contacts = new[] { new ContactPoint { point = point, normal = n } } };
            entered.Add((self.gameObject, collision));
            if (body != null && body.gameObject != self.gameObject) entered.Add((body.gameObject, collision));
        }

        /// <summary>Whether a and b overlap; n points from b toward a and depth is how far a must move along it.</summary>
        static bool Overlap(Collider a, Collider b, out Vector3 n, out float depth, out Vector3 point)
        {
            if (a is SphereCollider sa && b is SphereCollider sb)
            {
                Vector3 d = sa.worldCenter - sb.worldCenter;
                float dist = d.magnitude, r = sa.worldRadius + sb.worldRadius;
                n = dist > 1e-6f ? d / dist : Vector3.up;
                depth = r - dist;
                point = sb.worldCenter + n * sb.worldRadius;
                return depth > 0;
            }
            if (a is SphereCollider s && b is BoxCollider box) return SphereBox(s, box, out n, out depth, out point);
            if (a is BoxCollider box2 && b is SphereCollider s2)
            {
                bool hit = SphereBox(s2, box2, out n, out depth, out point);
                n = -n;
                return hit;
            }
            return BoxBox((BoxCollider)a, (BoxCollider)b, out n, out depth, out point);
        }

        static bool SphereBox(SphereCollider s, BoxCollider box, out Vector3 n, out float depth, out Vector3 point)
        {
            Vector3 local = box.Local(s.worldCenter), h = box.halfSize, closest = local;
            for (int i = 0; i < 3; i++) closest[i] = Mathf.Clamp(local[i], -h[i], h[i]);
            float r = s.worldRadius;
            if (closest == local)
            {
                int axis = 0;
                for (int i = 1; i < 3; i++) if (h[i] - Math.Abs(local[i]) < h[axis] - Math.Abs(local[axis])) axis = i;
                n = box.Axis(axis) * (local[axis] < 0 ? -1 : 1);
                depth = h[axis] - Math.Abs(local[axis]) + r;
                closest[axis] = local[axis] < 0 ? -h[axis] : h[axis];
                point = box.World(closest);
                return true;
            }
            point = box.World(closest);
            Vector3 delta = s.worldCenter - point;
            float dist = delta.magnitude;
            n = delta / dist;
            depth = r - dist;
            return depth > 0;
        }

        /// <summary>Separating axes of the two boxes' faces; the least overlap gives the normal.</summary>
        static bool BoxBox(BoxCollider a, BoxCollider b, out Vector3 n, out float depth, out Vector3 point)
        {
            Vector3 d = a.worldCenter - b.worldCenter, ha = a.halfSize, hb = b.halfSize;
            n = Vector3.up;
            depth = float.PositiveInfinity;
            for (int k = 0; k < 6; k++)
            {
                Vector3 axis = k < 3 ? a.Axis(k) : b.Axis(k - 3);
                float ra = 0, rb = 0;
                for (int i = 0; i < 3; i++)
                {
                    ra += ha[i] * Math.Abs(Vector3.Dot(a.Axis(i), axis));
                    rb += hb[i] * Math.Abs(Vector3.Dot(b.Axis(i), axis));
                }
                float dist = Vector3.Dot(d, axis), overlap = ra + rb - Math.Abs(dist);
                if (overlap <= 0) { point = Vector3.zero; return false; }
                if (overlap < depth) { depth = overlap; n = dist < 0 ? -axis : axis; }
            }
            float reach = 0;
            for (int i = 0; i < 3; i++) reach += ha[i] * Math.Abs(Vector3.Dot(a.Axis(i), n));
            point = a.worldCenter - n * (reach - depth * 0.5f);
            return true;
        }
    }
}
