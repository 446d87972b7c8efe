// Stand-in for Unity's physics, plain: colliders are axis-aligned boxes; each frame a Rigidbody
// moves by its velocity and gravity and stops on solid colliders; overlaps give OnTriggerEnter/
// Exit and touches OnCollisionEnter (the messages the scripts take); Raycast tests the boxes.
// Joints and drag are kept as settings only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }
        /// <summary>
        /// Rotation is not applied to the box: the local size is only scaled by the absolute lossy
        /// scale. A rotated collider therefore keeps its unrotated extent, whereas Unity's bounds
        /// grow to enclose the rotated shape.
        /// </summary>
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
        public float radius = 0.5f;
        /// <summary>
        /// A sphere is treated as its bounding cube of side 2 × radius, centred on the transform
        /// with no offset. Unity tests the real sphere and also has a center property.
        /// </summary>
        internal override Vector3 LocalSize { get { return Vector3.one * radius * 2; } }
    }

    // The position bits FreezePositionX, Y and Z are 2, 4 and 8.
    [Flags]
    public enum RigidbodyConstraints { FreezePositionZ = 8, FreezeRotation = 112 }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float drag;
        public bool useGravity = true, isKinematic;
        public RigidbodyConstraints constraints;
    }
    public class Joint : Component { public Rigidbody connectedBody; }
    public class FixedJoint : Joint { }
    public class SpringJoint : Joint { public float spring, damper, maxDistance; }

    public struct ContactPoint { public Collider otherCollider; }
    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts = new ContactPoint[0];
    }
    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        public const int DefaultRaycastLayers = ~4;
        static readonly Dictionary<long, Collider[]> pairs = new Dictionary<long, Collider[]>();

        static List<Collider> Colliders()
        {
            return Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.Live).ToList();
        }

        internal static void Step()
        {
            float dt = Time.deltaTime;
            List<Collider> all = Colliders();
            foreach (Rigidbody rb in Engine.LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>().ToList())
            {
                if (rb.isKinematic || dt <= 0) continue;
                if (rb.useGravity) rb.velocity += gravity * dt;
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
                if (!pairs.ContainsKey(kv.Key)) Touch(kv.Value[0], kv.Value[1], "OnTriggerEnter", "OnCollisionEnter");
            foreach (var kv in pairs)
                if (!now.ContainsKey(kv.Key) && !kv.Value[0].destroyed && !kv.Value[1].destroyed) Touch(kv.Value[0], kv.Value[1], "OnTriggerExit", null);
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
        // Tells both colliders: a trigger's message carries the other collider, a collision's a
        // Collision with the other (no message when it is null).
        static void Touch(Collider a, Collider b, string trigger, string collision)
        {
            bool isTrigger = a.isTrigger || b.isTrigger;
            string message = isTrigger ? trigger : collision;
            if (message == null) return;
            Notify(a, message, isTrigger ? (object)b : new Collision { collider = b, contacts = new[] { new ContactPoint { otherCollider = b } } });
            Notify(b, message, isTrigger ? (object)a : new Collision { collider = a, contacts = new[] { new ContactPoint { otherCollider = a } } });
        }
        // The message goes to the collider's object and, when it differs, to its rigidbody's.
        static void Notify(Collider self, string message, object arg)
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
                // Triggers are always skipped here, whereas Unity's raycasts hit triggers by
                // default (Physics.queriesHitTriggers).
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.isTrigger) continue;
                float t;
                if (RayBox(origin, direction, c.bounds, out t) && t <= maxDistance && t < hitInfo.distance)
                    hitInfo = new RaycastHit { distance = t, point = origin + direction * t, collider = c };
            }
            return hitInfo.collider != null;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit h; return Raycast(origin, direction, out h, maxDistance, layerMask);
        }
        /// <summary>
        /// A ray that starts inside a box hits it at distance 0 here, unlike Unity, which does not
        /// report colliders that contain the ray's origin.
        /// </summary>
        static bool RayBox(Vector3 o, Vector3 d, Bounds b, out float tHit)
        {
            float tmin = 0, tmax = float.PositiveInfinity; tHit = 0;
            Vector3 min = b.min, max = b.max;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < min[i] || o[i] > max[i]) return false; continue; }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            tHit = tmin;
            return true;
        }
    }
}
