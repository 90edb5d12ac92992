/*
 * Stand-in for the Unity engine (not Unity's code): 2D physics. BoxCollider2D bounds follow the
 * transform's position and scale; RaycastAll returns every active, enabled collider that the
 * segment touches, triggers and the one holding the origin included, nearest first. Each physics
 * step moves Rigidbody2D bodies (gravity on non-kinematic ones) and sends OnTriggerEnter2D /
 * OnTriggerStay2D to overlapping pairs of which one is a trigger, and OnCollisionEnter2D to
 * non-trigger pairs of which one has a Rigidbody2D.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.TransformPoint(offset), Vector3.zero); }
        }

        internal Rigidbody2D attachedBody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var rb = t.gameObject.GetComponent<Rigidbody2D>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                // The box is sized from size and lossyScale only, so rotation is ignored; Unity's
                // bounds enclose the rotated box.
                return new Bounds(transform.TransformPoint(offset), new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
        public float gravityScale = 1f;
        public float mass = 1f;

        /// <summary>A kinematic body takes no force.</summary>
        public void AddForce(Vector2 force)
        {
            if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public static class Physics2D
    {
        static readonly Vector2 gravity = new Vector2(0, -9.81f);
        static HashSet<long> touching = new HashSet<long>();

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            Vector2 dir = direction.normalized;
            var hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Engine.Components<Collider2D>())
            {
                if (!c.enabled) continue;
                float t;
                if (Enter(c.bounds, origin, dir, distance, out t))
                    hits.Add(new RaycastHit2D { collider = c, distance = t });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }

        /// <summary>Slab test of a segment against a box in x and y.</summary>
        static bool Enter(Bounds b, Vector2 o, Vector2 d, float length, out float t)
        {
            float tMin = 0f, tMax = length;
            float[] origin = { o.x, o.y }, dir = { d.x, d.y }, min = { b.min.x, b.min.y }, max = { b.max.x, b.max.y };
            t = 0f;
            for (int i = 0; i < 2; i++)
            {
                if (Math.Abs(dir[i]) < 1e-8f)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                tMin = Math.Max(tMin, t1);
                tMax = Math.Min(tMax, t2);
                if (tMin > tMax) return false;
            }
            t = tMin;
            return true;
        }

        internal static void Reset() { touching = new HashSet<long>(); }

        internal static void Step()
        {
            // Each call moves bodies by one frame's deltaTime, so the step follows the frame rate;
            // Unity instead integrates in fixed steps of fixedDeltaTime.
            float dt = Time.deltaTime;
            foreach (Rigidbody2D rb in Engine.Components<Rigidbody2D>())
            {
                if (!rb.isKinematic) rb.velocity += gravity * rb.gravityScale * dt;
                if (rb.velocity != Vector2.zero) rb.transform.position += (Vector3)(rb.velocity * dt);
            }
            List<Collider2D> colliders = Engine.Components<Collider2D>().Where(c => c.enabled).ToList();
            Rigidbody2D[] bodies = colliders.Select(c => c.attachedBody).ToArray();
            Bounds[] bounds = colliders.Select(c => c.bounds).ToArray();
            var now = new HashSet<long>();
            var enter = new List<KeyValuePair<Collider2D, Collider2D>>();
            var stay = new List<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = bodies[i], rbB = bodies[j];
                    if (ra != null && ra == rbB) continue;
                    // A trigger pair passes here with no Rigidbody2D on either side, while Unity
                    // sends no trigger messages unless at least one collider has a Rigidbody2D.
                    if (!a.isTrigger && !b.isTrigger && ra == null && rbB == null) continue;
                    // Overlapping solid colliders are never pushed apart nor their velocities
                    // changed; unlike Unity, this step only reports contacts.
                    if (!bounds[i].Overlaps2D(bounds[j])) continue;
                    long key = ((long)a.instanceId << 32) | (uint)b.instanceId;
                    now.Add(key);
                    var pair = new KeyValuePair<Collider2D, Collider2D>(a, b);
                    if (touching.Contains(key)) stay.Add(pair); else enter.Add(pair);
                }
            }
            touching = now;
            foreach (var p in enter)
            {
                if (p.Key.isTrigger || p.Value.isTrigger)
                {
                    Engine.SendMessage(p.Key.gameObject, "OnTriggerEnter2D", p.Value, true);
                    Engine.SendMessage(p.Value.gameObject, "OnTriggerEnter2D", p.Key, true);
                }
                else
                {
                    Engine.SendMessage(p.Key.gameObject, "OnCollisionEnter2D", new Collision2D { collider = p.Value }, true);
                    Engine.SendMessage(p.Value.gameObject, "OnCollisionEnter2D", new Collision2D { collider = p.Key }, true);
                }
            }
            foreach (var p in stay)
            {
                // Only triggers get stay messages and no exit messages are sent; Unity also sends
                // OnCollisionStay2D, OnCollisionExit2D and OnTriggerExit2D.
                if (!p.Key.isTrigger && !p.Value.isTrigger) continue;
                Engine.SendMessage(p.Key.gameObject, "OnTriggerStay2D", p.Value, true);
                Engine.SendMessage(p.Value.gameObject, "OnTriggerStay2D", p.Key, true);
            }
        }
    }
}
