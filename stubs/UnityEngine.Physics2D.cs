// Stand-in for Unity's 2D physics (UnityEngine): box colliders round their object's position, rays, circle overlaps; trigger contacts are sent by Host.Frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The box is centred on the object's position and ignores scale, rotation and offset, while
    /// Unity's colliders follow their transform and offset.
    /// </summary>
    public class Collider2D : Behaviour
    {
        /// <summary>Width and height of the box, in world units.</summary>
        public Vector2 size = new Vector2(1f, 1f);
        public bool isTrigger;

        private float Near(float centre, float half, float p) => Math.Max(centre - half, Math.Min(p, centre + half));

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }

        internal float SquaredDistanceTo(Vector2 point)
        {
            Vector3 c = transform.position;
            float dx = Near(c.x, size.x / 2, point.x) - point.x, dy = Near(c.y, size.y / 2, point.y) - point.y;
            return dx * dx + dy * dy;
        }

        /// <summary>Distance along the ray to the box, 0 when the ray starts inside it, or -1 when it misses.</summary>
        internal float Cast(Vector2 origin, Vector2 direction)
        {
            Vector3 c = transform.position;
            float enter = 0f, exit = float.MaxValue;
            foreach (var (o, d, centre, half) in new[] { (origin.x, direction.x, c.x, size.x / 2), (origin.y, direction.y, c.y, size.y / 2) })
            {
                if (Math.Abs(d) < 1e-6f)
                {
                    if (o < centre - half || o > centre + half) return -1f;
                    continue;
                }
                float t1 = (centre - half - o) / d, t2 = (centre + half - o) / d;
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
                if (enter > exit) return -1f;
            }
            return enter;
        }
    }

    public class CapsuleCollider2D : Collider2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider ? collider.transform : null;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider;
    }

    public static class Physics2D
    {
        /// <summary>Every layer but Ignore Raycast (2).</summary>
        public const int DefaultRaycastLayers = ~(1 << 2);

        private static IEnumerable<Collider2D> OnLayers(int layerMask) =>
            Host.Live<Collider2D>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = DefaultRaycastLayers)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            var unit = new Vector2(direction.x / length, direction.y / length);
            var nearest = OnLayers(layerMask).Select(c => (c, t: c.Cast(origin, unit)))
                .Where(h => h.t >= 0f && h.t <= distance).OrderBy(h => h.t).FirstOrDefault();
            return new RaycastHit2D { collider = nearest.c };
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) =>
            OnLayers(layerMask).Where(c => c.SquaredDistanceTo(point) <= radius * radius).ToArray();
    }
}
