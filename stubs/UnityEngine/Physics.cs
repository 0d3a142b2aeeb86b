// Stand-in for the Unity engine (headless): colliders and rigidbodies keep their values; there
// is no simulation of forces. Physics2D.Raycast is a point test against box colliders, and each
// frame boxes on a Rigidbody2D object that start to overlap another box get OnTriggerEnter2D.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode
    {
        Acceleration
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class PolygonCollider2D : Collider2D { }

    public class Rigidbody2D : Component { }

    public class Rigidbody : Component
    {
        public Vector3 angularVelocity;

        /// <summary>Cap on the angular speed, in radians per second.</summary>
        public float maxAngularVelocity = 7f;

        /// <summary>
        /// Torque about the body's own axes (taken as world axes: rotation is ignored). With
        /// Acceleration it changes the angular velocity by torque x Time.deltaTime at once, capped
        /// at maxAngularVelocity.
        /// </summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            float dt = Time.deltaTime;
            Vector3 v = new Vector3(angularVelocity.x + torque.x * dt, angularVelocity.y + torque.y * dt, angularVelocity.z + torque.z * dt);
            float len = (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
            if (len > maxAngularVelocity && len > 0f)
            {
                float k = maxAngularVelocity / len;
                v = new Vector3(v.x * k, v.y * k, v.z * k);
            }
            angularVelocity = v;
        }
    }

    public struct RaycastHit2D
    {
        /// <summary>The collider hit; null when nothing was hit.</summary>
        public Collider2D collider;
    }

    public static class Physics2D
    {
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>
        /// After FixedUpdate: a box on an object with a Rigidbody2D that now overlaps another box
        /// (and did not last frame) sends OnTriggerEnter2D(other) to both objects.
        /// </summary>
        internal static void Step()
        {
            BoxCollider2D[] boxes = Object.FindObjectsOfType<BoxCollider2D>();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            foreach (BoxCollider2D a in boxes)
            {
                if (!a.enabled || a.GetComponent<Rigidbody2D>() == null) continue;
                foreach (BoxCollider2D b in boxes)
                {
                    if (b.gameObject == a.gameObject || !b.enabled || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Engine.SendMessage(a.gameObject, "OnTriggerEnter2D", b);
                    Engine.SendMessage(b.gameObject, "OnTriggerEnter2D", a);
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector2 ha = HalfSize(a), hb = HalfSize(b);
            Vector3 pa = a.transform.position, pb = b.transform.position;
            return Math.Abs(pa.x - pb.x) < ha.x + hb.x && Math.Abs(pa.y - pb.y) < ha.y + hb.y;
        }

        static Vector2 HalfSize(BoxCollider2D box)
        {
            float sx = 1f, sy = 1f;
            for (Transform t = box.transform; t != null; t = t.parent)
            {
                sx *= t.localScale.x;
                sy *= t.localScale.y;
            }
            return new Vector2(Math.Abs(box.size.x * sx) / 2f, Math.Abs(box.size.y * sy) / 2f);
        }

        /// <summary>
        /// Returns the enabled BoxCollider2D on an active object whose box (centred on its
        /// transform, size scaled through the parent chain) contains the origin. The direction is
        /// ignored: the game only casts with Vector2.zero, a point query.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
            {
                if (box == null || !box.enabled || !box.gameObject.activeInHierarchy) continue;
                Vector3 c = box.transform.position;
                Vector2 h = HalfSize(box);
                if (origin.x >= c.x - h.x && origin.x <= c.x + h.x && origin.y >= c.y - h.y && origin.y <= c.y + h.y)
                    return new RaycastHit2D { collider = box };
            }
            return new RaycastHit2D();
        }
    }
}
