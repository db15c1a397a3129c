// Stand-in for the engine's 2D physics: gravity, the rope joint, box triggers and line casts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Bodies here only fall under gravity and follow a rope, and they never collide with other
    /// colliders or stop on them the way Unity's bodies do.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public Vector2 velocity;
    }

    public class DistanceJoint2D : Behaviour
    {
        /// <summary>The world point that the rope hangs from.</summary>
        public Vector2 connectedAnchor;
        public float distance;
    }

    /// <summary>A box of its size times the object's scale, centred on the object.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        internal Vector2 Min => (Vector2)transform.position - Half;
        internal Vector2 Max => (Vector2)transform.position + Half;
        Vector2 Half => new Vector2(Math.Abs(size.x * transform.lossyScale.x), Math.Abs(size.y * transform.lossyScale.y)) * 0.5f;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class LayerMask
    {
        static readonly Dictionary<string, int> layers = new();
        /// <summary>
        /// A name with no layer gets the next free layer from 8 up in this stub, where Unity
        /// returns -1.
        /// </summary>
        public static int NameToLayer(string layerName) =>
            layers.TryGetValue(layerName, out var layer) ? layer : layers[layerName] = 8 + layers.Count;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static HashSet<(Collider2D, Collider2D)> touching = new();

        static List<T> Active<T>() where T : Component =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        // One fixed step: bodies fall and swing on their ropes, then colliders that start to overlap are told.
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (var body in Active<Rigidbody2D>())
            {
                body.velocity += gravity * body.gravityScale * dt;
                Vector2 p = (Vector2)body.transform.position + body.velocity * dt;
                var joint = body.GetComponent<DistanceJoint2D>();
                if (joint != null && joint.enabled)
                {
                    var n = (p - joint.connectedAnchor).normalized;
                    p = joint.connectedAnchor + n * joint.distance;
                    body.velocity -= n * Vector2.Dot(body.velocity, n);
                }
                body.transform.position = new Vector3(p.x, p.y, body.transform.position.z);
            }
            var colliders = Active<Collider2D>().Where(c => c.enabled).ToList();
            var boxes = colliders.Select(c => (min: c.Min, max: c.Max)).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    var (boxA, boxB) = (boxes[i], boxes[j]);
                    // Any two enabled boxes that begin to overlap get OnTriggerEnter2D here,
                    // whether or not either is a trigger or has a body, both of which Unity
                    // requires.
                    if (boxA.min.x < boxB.max.x && boxB.min.x < boxA.max.x && boxA.min.y < boxB.max.y && boxB.min.y < boxA.max.y
                        && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        a.gameObject.SendMessage("OnTriggerEnter2D", b);
                        b.gameObject.SendMessage("OnTriggerEnter2D", a);
                    }
                }
            touching = now;
        }

        // The first collider on a layer of the mask whose box the segment crosses.
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            var hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (var c in Active<Collider2D>().Where(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0))
            {
                float enter = 0, leave = 1;
                for (int k = 0; k < 2; k++)
                {
                    float from = start[k], d = end[k] - from;
                    if (d == 0) { if (from < c.Min[k] || from > c.Max[k]) enter = 2; continue; }
                    float t0 = (c.Min[k] - from) / d, t1 = (c.Max[k] - from) / d;
                    enter = Math.Max(enter, Math.Min(t0, t1));
                    leave = Math.Min(leave, Math.Max(t0, t1));
                }
                if (enter <= leave && enter < nearest) { nearest = enter; hit.collider = c; }
            }
            return hit;
        }
    }
}
