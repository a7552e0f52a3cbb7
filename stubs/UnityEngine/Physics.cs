// Stand-in of the Unity engine for these scripts: box colliders, rays, character and rigid bodies.
using System;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// The bounds are an axis-aligned box at the transform's position, sized by size alone, so
        /// the object's rotation and scale are ignored, where Unity's bounds follow both.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, BoxSize()); } }

        internal virtual Vector3 BoxSize() { return size; }
    }

    public class Mesh : Object
    {
        public int vertexCount;
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        public bool isGrounded;

        internal override Vector3 BoxSize() { return new Vector3(radius * 2f, height, radius * 2f); }

        // Not stopped by walls; stands on a box that lies below within half the height.
        public void Move(Vector3 motion)
        {
            transform.position += motion;
            isGrounded = false;
            if (motion.y > 0f) { return; }
            Vector3 center = transform.position;
            float standOn = float.NegativeInfinity;
            foreach (Collider other in Engine.Colliders())
            {
                Bounds box = other.bounds;
                if (other != this && !other.isTrigger && center.x >= box.min.x && center.x <= box.max.x
                    && center.z >= box.min.z && center.z <= box.max.z && box.max.y <= center.y
                    && box.max.y >= center.y - height / 2f - 1e-4f)
                {
                    standOn = Math.Max(standOn, box.max.y);
                }
            }
            isGrounded = standOn > float.NegativeInfinity;
            if (isGrounded) { transform.position = new Vector3(center.x, standOn + height / 2f, center.z); }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, -1, QueryTriggerInteraction.UseGlobal);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal);
        }

        /// <summary>
        /// The radius is ignored and a thin ray is cast, where Unity sweeps a sphere of that
        /// radius.
        /// </summary>
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance);
        }

        // The nearest non-trigger box that the ray enters; a box that holds the origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance,
            int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero) { return false; }
            bool found = false;
            foreach (Collider collider in Engine.Colliders())
            {
                // Triggers are always skipped, whatever queryTriggerInteraction says, where
                // Unity's UseGlobal default hits them.
                if (collider.isTrigger || (layerMask & (1 << collider.gameObject.layer)) == 0) { continue; }
                Bounds box = collider.bounds;
                float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
                int axis = 0;
                for (int i = 0; i < 3; i++)
                {
                    float o = Get(origin, i), d = Get(dir, i), min = Get(box.min, i), max = Get(box.max, i);
                    if (Math.Abs(d) < 1e-9f)
                    {
                        if (o < min || o > max) { enter = float.PositiveInfinity; }
                        continue;
                    }
                    float t1 = (min - o) / d, t2 = (max - o) / d;
                    if (t1 > t2) { float swap = t1; t1 = t2; t2 = swap; }
                    if (t1 > enter) { enter = t1; axis = i; }
                    leave = Math.Min(leave, t2);
                }
                if (enter > leave || enter < 0f || enter > maxDistance || (found && enter >= hitInfo.distance)) { continue; }
                Vector3 normal = Vector3.zero;
                if (axis == 0) { normal.x = -Math.Sign(dir.x); }
                else if (axis == 1) { normal.y = -Math.Sign(dir.y); }
                else { normal.z = -Math.Sign(dir.z); }
                hitInfo = new RaycastHit { point = origin + dir * enter, normal = normal, collider = collider, distance = enter };
                found = true;
            }
            return found;
        }

        static float Get(Vector3 v, int axis)
        {
            return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
        }
    }
}
