// Stand-in for the Unity engine: plain 2D physics with circle colliders and no gravity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        Vector2 force;
        Vector2? move;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void AddForce(Vector2 f) => force += f;

        public void AddForce(Vector2 f, ForceMode2D mode)
        {
            if (mode == ForceMode2D.Impulse)
            {
                velocity += f / mass;
            }
            else
            {
                AddForce(f);
            }
        }

        public void MovePosition(Vector2 p) => move = p;

        internal void Step()
        {
            velocity += force / mass * Time.fixedDeltaTime;
            force = default;
            position = move ?? position + velocity * Time.fixedDeltaTime;
            move = null;
        }
    }

    public class Collider2D : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // Moves each body, then tells both sides of every pair that newly overlaps.
        internal static void Step()
        {
            foreach (var body in Host.All<Rigidbody2D>())
            {
                body.Step();
            }
            var colliders = Host.All<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    // Any two colliders can touch here, unlike Unity, where a contact or trigger
                    // message needs a Rigidbody2D on at least one side.
                    if (a.gameObject == b.gameObject || Vector2.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        Host.SendAll(a.gameObject, "OnTriggerEnter2D", b);
                        Host.SendAll(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        // Solid colliders only get the message in this stub. Unity also pushes the
                        // bodies apart and sends exit messages when a pair stops touching, which
                        // this stub never does.
                        Host.SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Host.SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            }
            touching = now;
        }

        // The nearest collider on the ray; one that holds the origin is met at the origin.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var hit = new RaycastHit2D();
            float length = Vector2.Distance(direction, default), best = float.MaxValue;
            var d = length > 0f ? direction / length : direction;
            foreach (var c in Host.All<Collider2D>())
            {
                Vector2 to = (Vector2)c.transform.position - origin;
                float along = to.x * d.x + to.y * d.y, r = c.radius;
                float miss = to.x * to.x + to.y * to.y - along * along;
                if (Vector2.Distance(to, default) <= r)
                {
                    along = 0f;
                }
                else if (along < 0f || miss > r * r)
                {
                    continue;
                }
                else
                {
                    along -= MathF.Sqrt(r * r - miss);
                }
                if (along < best)
                {
                    best = along;
                    hit = new RaycastHit2D { collider = c, point = origin + d * along };
                }
            }
            return hit;
        }
    }
}
