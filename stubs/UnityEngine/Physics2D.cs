// Stand-in for UnityEngine's 2D physics (Unity engine, not available here): Collider2D, BoxCollider2D,
// CircleCollider2D, Rigidbody2D, Collision2D. No simulation: after each fixed step enabled colliders on
// active objects are tested for overlap (boxes as world-aligned bounds, circles); a pair with a
// Rigidbody2D on at least one side that starts touching sends OnCollisionEnter2D to both sides, unless
// Physics2D's layer collision matrix ignores their layers or an earlier contact of the step deactivated
// either object.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public static class Physics2D
    {
        internal static readonly HashSet<(int, int)> Ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore)
            {
                Ignored.Add(pair);
            }
            else
            {
                Ignored.Remove(pair);
            }
        }

        internal static bool Collide(GameObject a, GameObject b) =>
            !Ignored.Contains((Math.Min(a.layer, b.layer), Math.Max(a.layer, b.layer)));
    }

    /// <summary>
    /// Has no members in this stub, unlike Unity's Rigidbody2D with its body type, velocity and
    /// mass; here it only decides which colliders can touch and which object also receives
    /// collision messages, and every body counts the same, with no static or kinematic cases.
    /// </summary>
    public sealed class Rigidbody2D : Component
    {
    }

    /// <summary>
    /// Carries only the other collider in this stub; Unity's Collision2D also reports the contact
    /// points, the relative velocity and the receiving side's own collider.
    /// </summary>
    public sealed class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.attachedRigidbody != null ? collider.attachedRigidbody.gameObject : collider.gameObject;
        public Transform transform => gameObject.transform;
    }

    public abstract class Collider2D : Behaviour
    {
        private static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static readonly List<Collider2D> all = new List<Collider2D>();

        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>(true);

        internal override void OnActiveChanged(bool active)
        {
            if (active && !all.Contains(this))
            {
                all.Add(this);
            }
        }

        // min/max of the world bounds, or for circles centre and radius.
        internal abstract bool IsCircle(out Vector2 center, out float radius, out Vector2 min, out Vector2 max);

        internal static void Step()
        {
            all.RemoveAll(c => c.destroyed || !Engine.IsLive(c.gameObject) || !c.gameObject.activeInHierarchy);
            var now = new HashSet<(Collider2D, Collider2D)>();
            var hits = new List<(Collider2D, Collider2D)>();
            var shapes = all.ConvertAll(c => (c, body: c.attachedRigidbody, circle: c.IsCircle(out Vector2 p, out float r, out Vector2 min, out Vector2 max), p, r, min, max));
            for (int i = 0; i < shapes.Count; i++)
            {
                for (int j = i + 1; j < shapes.Count; j++)
                {
                    var a = shapes[i];
                    var b = shapes[j];
                    if (!a.c.enabledField || !b.c.enabledField || a.c.gameObject == b.c.gameObject
                        || (a.body == null && b.body == null) || a.body == b.body
                        || !Physics2D.Collide(a.c.gameObject, b.c.gameObject) || !Overlap(a, b))
                    {
                        continue;
                    }
                    now.Add((a.c, b.c));
                    if (!touching.Contains((a.c, b.c)))
                    {
                        hits.Add((a.c, b.c));
                    }
                }
            }
            touching.Clear();
            touching.UnionWith(now);
            foreach (var (a, b) in hits)
            {
                Notify(a, b);
                Notify(b, a);
            }
        }

        private static void Notify(Collider2D self, Collider2D other)
        {
            if (self.destroyed || other.destroyed || !self.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy)
            {
                return;
            }
            var collision = new Collision2D { collider = other };
            Engine.SendToObject(self.gameObject, "OnCollisionEnter2D", collision);
            Rigidbody2D body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject)
            {
                Engine.SendToObject(body.gameObject, "OnCollisionEnter2D", collision);
            }
        }

        private static bool Overlap((Collider2D c, Rigidbody2D body, bool circle, Vector2 p, float r, Vector2 min, Vector2 max) a,
            (Collider2D c, Rigidbody2D body, bool circle, Vector2 p, float r, Vector2 min, Vector2 max) b)
        {
            if (a.circle && b.circle)
            {
                return (a.p - b.p).sqrMagnitude <= (a.r + b.r) * (a.r + b.r);
            }
            if (a.circle || b.circle)
            {
                var (circle, box) = a.circle ? (a, b) : (b, a);
                var closest = new Vector2(Math.Clamp(circle.p.x, box.min.x, box.max.x), Math.Clamp(circle.p.y, box.min.y, box.max.y));
                return (circle.p - closest).sqrMagnitude <= circle.r * circle.r;
            }
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
        }

        internal static void Clear()
        {
            all.Clear();
            touching.Clear();
            Physics2D.Ignored.Clear();
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override bool IsCircle(out Vector2 center, out float radius, out Vector2 min, out Vector2 max)
        {
            center = default;
            radius = 0f;
            min = new Vector2(float.MaxValue, float.MaxValue);
            max = new Vector2(float.MinValue, float.MinValue);
            for (int i = 0; i < 4; i++)
            {
                var corner = new Vector2(size.x * ((i & 1) - 0.5f), size.y * ((i >> 1) - 0.5f));
                Vector2 w = transform.TransformPoint(corner);
                min = new Vector2(Math.Min(min.x, w.x), Math.Min(min.y, w.y));
                max = new Vector2(Math.Max(max.x, w.x), Math.Max(max.y, w.y));
            }
            return false;
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool IsCircle(out Vector2 center, out float radius, out Vector2 min, out Vector2 max)
        {
            center = transform.position;
            Vector3 s = transform.lossyScale;
            radius = this.radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            min = max = default;
            return true;
        }
    }
}
