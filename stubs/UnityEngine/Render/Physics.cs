// Part of the stand-in for the Unity engine: Physics (ray queries meet the colliders of the scene: spheres, boxes, capsules, meshes by their bounds; other queries hit nothing), colliders with real bounds, Rigidbody state, Collision and ContactPoint.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }
    public enum CollisionDetectionMode { Discrete = 0, Continuous = 1, ContinuousDynamic = 2, ContinuousSpeculative = 3 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
        FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    // The physics scene is the colliders on active objects: rays meet their shapes; other queries miss.
    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4;
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        public static bool queriesHitTriggers { get; set; } = true;
        public static bool queriesHitBackfaces { get; set; }
        public static bool autoSimulation { get; set; } = true;
        public static bool autoSyncTransforms { get; set; }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => Raycast(new Ray(origin, direction), out _, maxDistance, layerMask, queryTriggerInteraction);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => Raycast(ray, out _, maxDistance, layerMask, queryTriggerInteraction);

        // The nearest collider that the ray meets within the distance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            foreach (RaycastHit hit in Hits(ray, maxDistance, layerMask, queryTriggerInteraction))
            {
                if (!found || hit.distance < hitInfo.distance) hitInfo = hit;
                found = true;
            }
            return found;
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => Hits(ray, maxDistance, layerMask, queryTriggerInteraction).ToArray();
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => RaycastAll(new Ray(origin, direction), maxDistance, layerMask, queryTriggerInteraction);

        public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            List<RaycastHit> hits = Hits(ray, maxDistance, layerMask, queryTriggerInteraction);
            int n = Math.Min(hits.Count, results.Length);
            hits.CopyTo(0, results, 0, n);
            return n;
        }

        public static int RaycastNonAlloc(Vector3 origin, Vector3 direction, RaycastHit[] results, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => RaycastNonAlloc(new Ray(origin, direction), results, maxDistance, layerMask, queryTriggerInteraction);

        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => Linecast(start, end, out _, layerMask, queryTriggerInteraction);
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => Raycast(new Ray(start, end - start), out hitInfo, (end - start).magnitude, layerMask, queryTriggerInteraction);

        // Every hit of the ray on an enabled collider of an active object on the layers within the distance.
        static List<RaycastHit> Hits(Ray ray, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            bool triggers = queryTriggerInteraction == QueryTriggerInteraction.Collide || (queryTriggerInteraction == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            var hits = new List<RaycastHit>();
            Collider.s_All.RemoveAll(c => c == null);
            foreach (Collider c in Collider.s_All.ToArray())
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0 || (c.isTrigger && !triggers)) continue;
                if (c.Raycast(ray, out RaycastHit hit, maxDistance)) hits.Add(hit);
            }
            return hits;
        }

        /// <summary>
        /// All sphere and capsule casts miss in this stub, whereas Unity sweeps the shape through
        /// the scene and reports what it touches.
        /// </summary>
        public static bool SphereCast(Ray ray, float radius, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => false;
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) { hitInfo = default(RaycastHit); return false; }
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) { hitInfo = default(RaycastHit); return false; }
        public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => new RaycastHit[0];
        public static int SphereCastNonAlloc(Ray ray, float radius, RaycastHit[] results, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => 0;
        public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => false;

        /// <summary>
        /// Overlap queries always return nothing here, and the check queries always return false.
        /// Unity returns the colliders that intersect the shape.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => new Collider[0];
        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => 0;
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation = default(Quaternion), int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => new Collider[0];
        public static int OverlapBoxNonAlloc(Vector3 center, Vector3 halfExtents, Collider[] results, Quaternion orientation = default(Quaternion), int mask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => 0;
        public static Collider[] OverlapCapsule(Vector3 point0, Vector3 point1, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => new Collider[0];
        public static int OverlapCapsuleNonAlloc(Vector3 point0, Vector3 point1, float radius, Collider[] results, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => 0;
        public static bool CheckSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => false;
        public static bool CheckBox(Vector3 center, Vector3 halfExtents, Quaternion orientation = default(Quaternion), int layermask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal) => false;

        static readonly HashSet<long> ignoredLayerPairs = new HashSet<long>();
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            long key = Math.Min(layer1, layer2) * 32L + Math.Max(layer1, layer2);
            if (ignore) ignoredLayerPairs.Add(key); else ignoredLayerPairs.Remove(key);
        }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignoredLayerPairs.Contains(Math.Min(layer1, layer2) * 32L + Math.Max(layer1, layer2));
        /// <summary>
        /// Ignoring a collider pair, syncing transforms and stepping the simulation do nothing
        /// here. Unity uses them to filter contacts, push transforms into physics and advance
        /// bodies.
        /// </summary>
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true) { }
        public static void SyncTransforms() { }
        public static void Simulate(float step) { }
    }

    public class Collider : Component
    {
        // Every collider made, for the queries (a destroyed one drops out at the next query).
        internal static readonly List<Collider> s_All = new List<Collider>();

        public Collider() { s_All.Add(this); }

        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public float contactOffset { get; set; } = 0.01f;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();

        // Local-space box of the shape; the world bounds are the box around it after the transform.
        internal virtual Bounds LocalBounds => new Bounds(Vector3.zero, Vector3.zero);

        public Bounds bounds
        {
            get
            {
                Bounds lb = LocalBounds;
                Transform t = transform;
                Vector3 c = t.TransformPoint(lb.center), e = lb.extents, ext = Vector3.zero;
                Vector3[] axes = { t.TransformVector(new Vector3(e.x, 0f, 0f)), t.TransformVector(new Vector3(0f, e.y, 0f)), t.TransformVector(new Vector3(0f, 0f, e.z)) };
                foreach (var a in axes) ext += new Vector3(Math.Abs(a.x), Math.Abs(a.y), Math.Abs(a.z));
                return new Bounds(c, ext * 2f);
            }
        }

        // The ray meets the shape from outside within the distance: the shape is met in its local space.
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Transform t = transform;
            Vector3 dir = ray.direction.normalized;
            Vector3 o = t.InverseTransformPoint(ray.origin), d = t.InverseTransformVector(dir);
            if (!LocalRaycast(o, d, out float dist, out Vector3 normal) || dist < 0f || dist > maxDistance) return false;
            hitInfo.point = ray.origin + dir * dist;
            hitInfo.normal = t.TransformDirection(normal).normalized;
            hitInfo.distance = dist;
            hitInfo.collider = this;
            return true;
        }

        // The shape met by the local ray o + d t (t is the world distance): by its local bounds.
        internal virtual bool LocalRaycast(Vector3 o, Vector3 d, out float t, out Vector3 normal) => RayBox(LocalBounds, o, d, out t, out normal);

        internal static bool RayBox(Bounds b, Vector3 o, Vector3 d, out float t, out Vector3 normal)
        {
            t = 0f;
            normal = Vector3.zero;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            Vector3 min = b.min, max = b.max;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                float sign = -1f;
                if (t1 > t2) { float x = t1; t1 = t2; t2 = x; sign = 1f; }
                if (t1 > near) { near = t1; normal = Vector3.zero; normal[i] = sign; }
                far = Math.Min(far, t2);
            }
            if (near > far || near < 0f) return false;
            t = near;
            return true;
        }

        internal static bool RaySphere(Vector3 c, float r, Vector3 o, Vector3 d, out float t, out Vector3 normal)
        {
            t = 0f;
            normal = Vector3.zero;
            Vector3 oc = o - c;
            float a = Vector3.Dot(d, d), b = 2f * Vector3.Dot(d, oc), cc = Vector3.Dot(oc, oc) - r * r;
            float disc = b * b - 4f * a * cc;
            if (cc < 0f || disc < 0f || a <= 0f) return false;
            t = (-b - (float)Math.Sqrt(disc)) / (2f * a);
            normal = (o + d * t - c) / r;
            return t >= 0f;
        }

        public virtual Vector3 ClosestPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 local = t.InverseTransformPoint(position);
            // The closest point is found on the local bounding box, so a capsule or mesh answers
            // with a point on its box rather than on its real surface as in Unity.
            return t.TransformPoint(LocalBounds.ClosestPoint(local));
        }

        public Vector3 ClosestPointOnBounds(Vector3 position) => bounds.ClosestPoint(position);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Bounds LocalBounds => new Bounds(center, size);
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override Bounds LocalBounds => new Bounds(center, Vector3.one * (radius * 2f));
        internal override bool LocalRaycast(Vector3 o, Vector3 d, out float t, out Vector3 normal) => RaySphere(center, radius, o, d, out t, out normal);

        public override Vector3 ClosestPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 s = t.lossyScale;
            float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            Vector3 c = t.TransformPoint(center), d = position - c;
            return d.magnitude <= r ? position : c + d.normalized * r;
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;

        internal override Bounds LocalBounds
        {
            get
            {
                var size = Vector3.one * (radius * 2f);
                float h = Math.Max(height, radius * 2f);
                if (direction == 0) size.x = h; else if (direction == 1) size.y = h; else size.z = h;
                return new Bounds(center, size);
            }
        }

        // The nearer of the side and the two end spheres; none from inside.
        internal override bool LocalRaycast(Vector3 o, Vector3 d, out float t, out Vector3 normal)
        {
            Vector3 axis = Vector3.zero;
            axis[direction] = 1f;
            float half = Math.Max(0f, height * 0.5f - radius);
            Vector3 p0 = center - axis * half, p1 = center + axis * half;
            float along = Mathf.Clamp(Vector3.Dot(o - p0, axis), 0f, half * 2f);
            if ((o - (p0 + axis * along)).sqrMagnitude < radius * radius) { t = 0f; normal = Vector3.zero; return false; }
            bool found = false;
            t = float.PositiveInfinity;
            normal = Vector3.zero;
            foreach (Vector3 p in new[] { p0, p1 })
            {
                if (RaySphere(p, radius, o, d, out float ts, out Vector3 ns) && ts < t) { t = ts; normal = ns; found = true; }
            }
            Vector3 dp = d - axis * Vector3.Dot(d, axis), op = (o - p0) - axis * Vector3.Dot(o - p0, axis);
            float a = Vector3.Dot(dp, dp), b = 2f * Vector3.Dot(dp, op), c = Vector3.Dot(op, op) - radius * radius, disc = b * b - 4f * a * c;
            if (a > 0f && disc >= 0f)
            {
                float tc = (-b - (float)Math.Sqrt(disc)) / (2f * a);
                float h = Vector3.Dot(o + d * tc - p0, axis);
                if (tc >= 0f && h >= 0f && h <= half * 2f && tc < t) { t = tc; normal = (op + dp * tc) / radius; found = true; }
            }
            return found;
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool convex { get; set; }
        /// <summary>
        /// A mesh collider is hit only by its mesh's bounding box here, not by its triangles as in
        /// Unity. It is empty when no mesh is set.
        /// </summary>
        internal override Bounds LocalBounds => sharedMesh != null ? sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.zero);
    }

    public class Rigidbody : Component
    {
        Vector3 force, torque;

        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }
        public bool detectCollisions { get; set; } = true;
        public float sleepThreshold { get; set; } = 0.005f;
        public float maxAngularVelocity { get; set; } = 7f;
        public float maxDepenetrationVelocity { get; set; } = 1e10f;
        public Vector3 centerOfMass { get; set; }
        public Vector3 worldCenterOfMass => transform.TransformPoint(centerOfMass);
        public RigidbodyConstraints constraints { get; set; }
        public RigidbodyInterpolation interpolation { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public bool sleeping { get; private set; }

        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        // Impulses and velocity changes act at once; forces and torques wait for a physics step that never comes.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            sleeping = false;
            switch (mode)
            {
                case ForceMode.Impulse: velocity += force / (mass > 0f ? mass : 1f); break;
                case ForceMode.VelocityChange: velocity += force; break;
                // Force and Acceleration modes only add to the stored force. Because Simulate
                // never steps, that force never changes velocity, whereas Unity applies it on the
                // next physics step.
                case ForceMode.Acceleration: this.force += force * (mass > 0f ? mass : 1f); break;
                default: this.force += force; break;
            }
        }

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.TransformDirection(force), mode);

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            sleeping = false;
            if (mode == ForceMode.VelocityChange) angularVelocity += torque;
            else if (mode == ForceMode.Impulse) angularVelocity += torque / (mass > 0f ? mass : 1f);
            else this.torque += torque;
        }

        public Vector3 GetAccumulatedForce() => force;
        public Vector3 GetAccumulatedTorque() => torque;

        public void MovePosition(Vector3 position) { this.position = position; }
        public void MoveRotation(Quaternion rot) { rotation = rot; }
        public void Sleep() { sleeping = true; velocity = Vector3.zero; angularVelocity = Vector3.zero; force = torque = Vector3.zero; }
        public void WakeUp() { sleeping = false; }
        public bool IsSleeping() => sleeping;
        public Vector3 GetPointVelocity(Vector3 worldPoint) => velocity + Vector3.Cross(angularVelocity, worldPoint - worldCenterOfMass);
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float separation { get; internal set; }
        public Collider thisCollider { get; internal set; }
        public Collider otherCollider { get; internal set; }
    }

    public class Collision
    {
        /// <summary>
        /// Nothing in this stub fills the contact array, so every Collision reports zero contacts,
        /// unlike Unity, where contacts come from the physics step.
        /// </summary>
        ContactPoint[] contactPoints = new ContactPoint[0];

        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
        public Vector3 impulse { get; internal set; }
        public GameObject gameObject => collider != null ? collider.gameObject : null;
        public Transform transform => rigidbody != null ? rigidbody.transform : collider != null ? collider.transform : null;
        public int contactCount => contactPoints.Length;
        public ContactPoint[] contacts => (ContactPoint[])contactPoints.Clone();

        public ContactPoint GetContact(int index) => contactPoints[index];

        public int GetContacts(ContactPoint[] contacts)
        {
            int n = Math.Min(contacts.Length, contactPoints.Length);
            Array.Copy(contactPoints, contacts, n);
            return n;
        }

        public int GetContacts(List<ContactPoint> contacts)
        {
            contacts.Clear();
            contacts.AddRange(contactPoints);
            return contactPoints.Length;
        }
    }
}
