// Stand-in for the Unity engine: rigidbodies, colliders as world boxes (rotation ignored), contacts
// and raycasts. No gravity and no collision response.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        Vector3 angularVelocity;
        public float drag;
        public float angularDrag = 0.05f;
        Vector3 force;
        Vector3 torque;

        /// <summary>
        /// No mass is used in Step, so this stub treats every body as having mass 1, unlike Unity,
        /// where the default force mode divides by the body's mass.
        /// </summary>
        public void AddForce(Vector3 value)
        {
            force += value;
        }

        public void AddForce(float x, float y, float z)
        {
            AddForce(new Vector3(x, y, z));
        }

        public void AddRelativeForce(Vector3 value)
        {
            force += transform.rotation * value;
        }

        public void AddRelativeForce(float x, float y, float z)
        {
            AddRelativeForce(new Vector3(x, y, z));
        }

        public void AddTorque(float x, float y, float z)
        {
            torque += new Vector3(x, y, z);
        }

        internal void Step(float dt)
        {
            velocity = (velocity + force * dt) * Mathf.Max(0f, 1f - drag * dt);
            angularVelocity = (angularVelocity + torque * dt) * Mathf.Max(0f, 1f - angularDrag * dt);
            force = torque = Vector3.zero;
            transform.position += velocity * dt;
            Vector3 turn = angularVelocity * (dt * Mathf.Rad2Deg);
            transform.rotation = Quaternion.Euler(turn.x, turn.y, turn.z) * transform.rotation;
        }
    }

    internal struct Box
    {
        public Vector3 min, max;

        public bool Overlaps(Box other)
        {
            return min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y
                && min.z <= other.max.z && max.z >= other.min.z;
        }

        public bool Contains(Vector3 p)
        {
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
        }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        protected abstract Vector3 HalfSize { get; }

        /// <summary>
        /// The box ignores the transform's scale, so its extent is always size (or twice the
        /// radius) in world units, unlike Unity, which scales colliders with the transform.
        /// </summary>
        internal Box Bounds()
        {
            Vector3 c = transform.position + center;
            return new Box { min = c - HalfSize, max = c + HalfSize };
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        protected override Vector3 HalfSize
        {
            get { return size * 0.5f; }
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        protected override Vector3 HalfSize
        {
            get { return new Vector3(radius, radius, radius); }
        }
    }

    public class Collision
    {
        public Collider collider { get; }
        /// <summary>The object of the Rigidbody the collider is attached to, else the collider's own.</summary>
        public GameObject gameObject { get; }

        public Collision(Collider other)
        {
            collider = other;
            Rigidbody body = other.GetComponentInParent<Rigidbody>();
            gameObject = body != null ? body.gameObject : other.gameObject;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(new Ray(origin, direction), out hitInfo);
        }

        /// <summary>The nearest enabled collider the ray enters; one holding the origin is not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Engine.Components<Collider>())
            {
                Box box = c.Bounds();
                if (!c.enabled || box.Contains(ray.origin)) continue;
                float near = 0f, far = float.MaxValue;
                bool missed = false;
                for (int axis = 0; axis < 3 && !missed; axis++)
                {
                    float o = ray.origin[axis], d = ray.direction[axis];
                    if (Math.Abs(d) < 1e-9f)
                    {
                        missed = o < box.min[axis] || o > box.max[axis];
                        continue;
                    }
                    float t1 = (box.min[axis] - o) / d, t2 = (box.max[axis] - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    missed = near > far;
                }
                if (!missed && near < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { collider = c, distance = near };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
