/*
 * Stand-in for the Unity engine (not the engine): contacts between axis-aligned boxes, the circle
 * probe, the tap ray and the camera. No body is moved, pulled or pushed: a Rigidbody2D only keeps
 * its values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 Min => (Vector2)transform.position + offset - size / 2;

        internal Vector2 Max => (Vector2)transform.position + offset + size / 2;
    }

    public class Collision2D
    {
        public Collider2D collider;

        public GameObject gameObject => collider.gameObject;

        public Transform transform => collider.transform;
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public float gravityScale = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity = velocity + force;
        }
    }

    public static class Physics2D
    {
        internal static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        static List<BoxCollider2D> Colliders()
        {
            return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<BoxCollider2D>()).ToList();
        }

        /// <summary>
        /// Every active collider whose box lies within radius of the point.
        /// </summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            return Colliders().Where(c =>
            {
                Vector2 min = c.Min, max = c.Max;
                float dx = Math.Max(0, Math.Max(min.x - point.x, point.x - max.x));
                float dy = Math.Max(0, Math.Max(min.y - point.y, point.y - max.y));
                return dx * dx + dy * dy <= radius * radius;
            }).ToArray<Collider2D>();
        }

        internal static GameObject ObjectAt(Vector2 point)
        {
            return OverlapCircleAll(point, 0).FirstOrDefault()?.gameObject;
        }

        /// <summary>
        /// One physics step: enter, stay and exit messages for the overlapping pairs of colliders
        /// on different objects where at least one object has a Rigidbody2D.
        /// </summary>
        internal static void Step()
        {
            List<BoxCollider2D> colliders = Colliders();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject) continue;
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    Vector2 aMin = a.Min, aMax = a.Max, bMin = b.Min, bMax = b.Max;
                    if (aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y) now.Add((a, b));
                }
            }
            foreach (var (a, b) in now)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                if (!contacts.Contains((a, b))) Both(a, b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger);
                else if (trigger) Both(a, b, "OnTriggerStay2D", true);
            }
            foreach (var (a, b) in contacts)
            {
                if (now.Contains((a, b)) || !a || !b) continue;
                bool trigger = a.isTrigger || b.isTrigger;
                Both(a, b, trigger ? "OnTriggerExit2D" : "OnCollisionExit2D", trigger);
            }
            contacts = now;
        }

        static void Both(BoxCollider2D a, BoxCollider2D b, string message, bool trigger)
        {
            Engine.Send(a.gameObject, message, trigger ? b : new Collision2D { collider = b });
            Engine.Send(b.gameObject, message, trigger ? a : new Collision2D { collider = a });
        }
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// A 3D box at the object's position; the stand-in's only 3D collider.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Holds(Vector3 point)
        {
            Vector3 centre = transform.position + center;
            return Math.Abs(point.x - centre.x) <= size.x / 2 && Math.Abs(point.y - centre.y) <= size.y / 2;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        static IEnumerable<BoxCollider> Boxes()
        {
            return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<BoxCollider>());
        }

        /// <summary>
        /// The nearest active BoxCollider on a ray that points along +z.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            foreach (BoxCollider box in Boxes().Where(b => b.Holds(ray.origin)))
            {
                float distance = box.transform.position.z + box.center.z - box.size.z / 2 - ray.origin.z;
                if (distance < 0 || distance > maxDistance || (hitInfo.collider != null && distance >= hitInfo.distance)) continue;
                hitInfo.collider = box;
                hitInfo.distance = distance;
            }
            return hitInfo.collider != null;
        }

        /// <summary>
        /// The object whose collider, 3D first and then 2D, holds the tapped point.
        /// </summary>
        internal static GameObject ObjectAt(Vector3 point)
        {
            BoxCollider box = Boxes().Where(b => b.Holds(point)).OrderBy(b => b.transform.position.z + b.center.z).FirstOrDefault();
            return box != null ? box.gameObject : Physics2D.ObjectAt(point);
        }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;

        /// <summary>
        /// The active camera tagged MainCamera.
        /// </summary>
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>
        /// The stand-in's screen is in world units: the ray starts at (x, y, camera z) along +z.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
        }
    }
}
