// Stand-in for Unity's physics, plain: colliders are axis-aligned boxes; each frame a Rigidbody
// moves by its velocity and gravity and stops on solid colliders; overlaps give OnTriggerEnter/
// Stay/Exit and touches OnCollisionEnter/Stay/Exit; Raycast tests the boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial material;
        public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
                return new Bounds(transform.TransformPoint(LocalCenter), Vector3.Scale(LocalSize, s));
            }
        }
        public Vector3 ClosestPointOnBounds(Vector3 p) { Bounds b = bounds; return Vector3.Max(b.min, Vector3.Min(b.max, p)); }
        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }
    }
    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return Vector3.one * radius * 2; } }
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2, height, radius * 2); } }
    }
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
        public bool convex;
    }
    public class PhysicMaterial : Object { }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16,
        FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool useGravity = true, isKinematic, detectCollisions = true;
        public float mass = 1, drag, angularDrag = 0.05f;
        public RigidbodyConstraints constraints;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            float dt = Time.deltaTime;
            velocity += mode == ForceMode.Force ? force * dt / mass : mode == ForceMode.Acceleration ? force * dt
                : mode == ForceMode.Impulse ? force / mass : force;
        }
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { angularVelocity += torque * Time.deltaTime / mass; }
        public void MovePosition(Vector3 p) { transform.position = p; }
        public void MoveRotation(Quaternion q) { transform.rotation = q; }
        public void Sleep() { velocity = Vector3.zero; }
        public void WakeUp() { }
        public bool IsSleeping() { return velocity == Vector3.zero; }
    }
    public class Joint : Component
    {
        public Rigidbody connectedBody;
        public float breakForce = float.PositiveInfinity, breakTorque = float.PositiveInfinity;
    }
    public class FixedJoint : Joint { }

    public struct ContactPoint
    {
        public Vector3 point, normal;
        public Collider thisCollider, otherCollider;
    }
    public class Collision
    {
        public Collider collider;
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts = new ContactPoint[0];
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }
    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public const int DefaultRaycastLayers = ~4;
        public const int AllLayers = ~0;
        static readonly Dictionary<long, bool> touching = new Dictionary<long, bool>();
        static readonly Dictionary<long, Collider[]> pairs = new Dictionary<long, Collider[]>();

        static List<Collider> Colliders()
        {
            return Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.Live).ToList();
        }

        internal static void Step()
        {
            float dt = Time.deltaTime;
            List<Collider> all = Colliders();
            var hits = new Dictionary<long, Vector3>();
            foreach (Rigidbody rb in Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>().ToList())
            {
                if (rb.isKinematic || dt <= 0) continue;
                if (rb.useGravity) rb.velocity += gravity * dt;
                if (rb.drag > 0) rb.velocity *= Math.Max(0, 1 - rb.drag * dt);
                var own = rb.GetComponentsInChildren<Collider>().Where(c => c.Live && !c.isTrigger).ToList();
                for (int axis = 0; axis < 3; axis++)
                {
                    if (((int)rb.constraints & (2 << axis)) != 0) { Vector3 v = rb.velocity; v[axis] = 0; rb.velocity = v; continue; }
                    float move = rb.velocity[axis] * dt;
                    if (move == 0) continue;
                    Vector3 p = rb.transform.position; p[axis] += move; rb.transform.position = p;
                    foreach (Collider mine in own)
                        foreach (Collider other in all)
                        {
                            if (other.isTrigger || own.Contains(other) || other.attachedRigidbody == rb) continue;
                            Bounds a = mine.bounds, b = other.bounds;
                            if (!Overlap(a, b, -1e-4f)) continue;
                            float push = move > 0 ? b.min[axis] - a.max[axis] : b.max[axis] - a.min[axis];
                            Vector3 q = rb.transform.position; q[axis] += push; rb.transform.position = q;
                            Vector3 n = Vector3.zero; n[axis] = move > 0 ? -1 : 1;
                            hits[Key(mine, other)] = n;
                            Vector3 v = rb.velocity; v[axis] = 0; rb.velocity = v;
                        }
                }
            }
            var now = new Dictionary<long, Collider[]>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra != null && ra == rb) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (Overlap(a.bounds, b.bounds, trigger ? 0 : 1e-3f)) now[Key(a, b)] = new[] { a, b };
                }
            foreach (var kv in now)
            {
                Collider a = kv.Value[0], b = kv.Value[1];
                bool trigger = a.isTrigger || b.isTrigger;
                bool entered = !pairs.ContainsKey(kv.Key);
                if (trigger) { Notify(a, b, entered ? "OnTriggerEnter" : "OnTriggerStay", b); Notify(b, a, entered ? "OnTriggerEnter" : "OnTriggerStay", a); }
                else
                {
                    Vector3 n;
                    if (!hits.TryGetValue(kv.Key, out n) && !hits.TryGetValue(Key(b, a), out n)) n = Vector3.up;
                    string msg = entered ? "OnCollisionEnter" : "OnCollisionStay";
                    Notify(a, b, msg, MakeCollision(a, b, n));
                    Notify(b, a, msg, MakeCollision(b, a, -n));
                }
            }
            foreach (var kv in pairs)
            {
                if (now.ContainsKey(kv.Key)) continue;
                Collider a = kv.Value[0], b = kv.Value[1];
                if (a.destroyed || b.destroyed) continue;
                if (a.isTrigger || b.isTrigger) { Notify(a, b, "OnTriggerExit", b); Notify(b, a, "OnTriggerExit", a); }
                else { Notify(a, b, "OnCollisionExit", MakeCollision(a, b, Vector3.up)); Notify(b, a, "OnCollisionExit", MakeCollision(b, a, Vector3.up)); }
            }
            pairs.Clear();
            foreach (var kv in now) pairs[kv.Key] = kv.Value;
        }
        static long Key(Collider a, Collider b)
        {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            return x < y ? ((long)x << 32) | (uint)y : ((long)y << 32) | (uint)x;
        }
        static bool Overlap(Bounds a, Bounds b, float slack)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x < bmax.x + slack && amax.x > bmin.x - slack && amin.y < bmax.y + slack && amax.y > bmin.y - slack
                && amin.z < bmax.z + slack && amax.z > bmin.z - slack;
        }
        static Collision MakeCollision(Collider self, Collider other, Vector3 normal)
        {
            Rigidbody ra = self.attachedRigidbody, rb = other.attachedRigidbody;
            Vector3 rel = (rb == null ? Vector3.zero : rb.velocity) - (ra == null ? Vector3.zero : ra.velocity);
            Bounds b = self.bounds;
            var contact = new ContactPoint { point = b.center - Vector3.Scale(normal, b.extents), normal = normal, thisCollider = self, otherCollider = other };
            return new Collision { collider = other, relativeVelocity = rel, contacts = new[] { contact } };
        }
        // The message goes to the collider's object and, when it differs, to its rigidbody's.
        static void Notify(Collider self, Collider other, string message, object arg)
        {
            if (self.destroyed || !self.gameObject.activeInHierarchy) return;
            Engine.Send(self.gameObject, message, arg, true, SendMessageOptions.DontRequireReceiver);
            Rigidbody rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject) Engine.Send(rb.gameObject, message, arg, true, SendMessageOptions.DontRequireReceiver);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            direction = direction.normalized;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.isTrigger) continue;
                float t; Vector3 n;
                if (RayBox(origin, direction, c.bounds, out t, out n) && t <= maxDistance && t < hitInfo.distance)
                    hitInfo = new RaycastHit { distance = t, point = origin + direction * t, normal = n, collider = c };
            }
            return hitInfo.collider != null;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit h; return Raycast(origin, direction, out h, maxDistance, layerMask);
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }
        static bool RayBox(Vector3 o, Vector3 d, Bounds b, out float tHit, out Vector3 normal)
        {
            float tmin = 0, tmax = float.PositiveInfinity; normal = Vector3.zero; tHit = 0;
            Vector3 min = b.min, max = b.max;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < min[i] || o[i] > max[i]) return false; continue; }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                Vector3 n = Vector3.zero; n[i] = -Math.Sign(d[i]);
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                if (t1 > tmin) { tmin = t1; normal = n; }
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            tHit = tmin;
            return true;
        }
    }
}
