// Stand-in for the Unity engine's 2D physics: bodies under gravity, boxes that are solid or
// triggers, and a ray that finds the first solid box.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force) =>
            velocity = new Vector2(velocity.x + force.x / mass * Physics2D.step, velocity.y + force.y / mass * Physics2D.step);
    }

    // A box of the given size, centred on its object's position.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal bool Overlaps(Vector3 at, Collider2D other) =>
            Math.Abs(at.x - other.transform.position.x) < (size.x + other.size.x) / 2 &&
            Math.Abs(at.y - other.transform.position.y) < (size.y + other.size.y) / 2;

        internal bool Holds(Vector2 point) =>
            Math.Abs(point.x - transform.position.x) <= size.x / 2 && Math.Abs(point.y - transform.position.y) <= size.y / 2;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        internal const float step = 0.02f, gravity = 9.81f;

        static IEnumerable<T> Live<T>() => Engine.objects.Where(o => o.live).SelectMany(o => o.components.OfType<T>());

        // The nearest solid box that the segment touches, leaving out a box that holds its start.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var hit = new RaycastHit2D { distance = distance };
            foreach (var box in Live<Collider2D>().Where(c => !c.isTrigger && !c.Holds(origin)))
            {
                float near = 0, far = hit.distance;
                if (Slab(origin.x, direction.x, box.transform.position.x, box.size.x, ref near, ref far) &&
                    Slab(origin.y, direction.y, box.transform.position.y, box.size.y, ref near, ref far))
                    hit = new RaycastHit2D { collider = box, distance = near };
            }
            return hit;
        }

        // Narrows [near, far] to the stretch of the ray inside the box on one axis.
        static bool Slab(float origin, float direction, float centre, float size, ref float near, ref float far)
        {
            if (direction == 0) return Math.Abs(origin - centre) <= size / 2;
            float a = (centre - size / 2 - origin) / direction, b = (centre + size / 2 - origin) / direction;
            near = Math.Max(near, Math.Min(a, b));
            far = Math.Min(far, Math.Max(a, b));
            return near <= far;
        }

        // One step: gravity, motion, landing on top of a solid box when falling into it, and
        // OnTriggerEnter2D for each trigger box that the body's box starts to overlap.
        internal static void Step()
        {
            foreach (var body in Live<Rigidbody2D>().ToList())
            {
                var t = body.transform;
                var from = t.position;
                body.velocity = new Vector2(body.velocity.x, body.velocity.y - gravity * step);
                t.position = new Vector3(from.x + body.velocity.x * step, from.y + body.velocity.y * step, from.z);
                var box = body.GetComponent<Collider2D>();
                if (box == null) continue;
                var others = Live<Collider2D>().Where(c => c != box).ToList();
                foreach (var solid in others.Where(c => !c.isTrigger && body.velocity.y < 0 && box.Overlaps(t.position, c)))
                {
                    t.position = new Vector3(t.position.x, solid.transform.position.y + (solid.size.y + box.size.y) / 2, t.position.z);
                    body.velocity = new Vector2(body.velocity.x, 0);
                }
                foreach (var trigger in others.Where(c => c.isTrigger && box.Overlaps(t.position, c) && !box.Overlaps(from, c)))
                    foreach (var script in trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
                        script.Send("OnTriggerEnter2D", box);
            }
        }
    }
}
