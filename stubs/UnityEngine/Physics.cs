// Stand-in for the Unity engine (not Unity's code): bodies and colliders. Every collider is a
// sphere of its radius around its object's position; Host moves the bodies and finds the contacts.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        internal const float FixedStep = 0.02f;
        public float mass = 1f;
        public Vector3 velocity;

        public void MovePosition(Vector3 position) => transform.position = position;

        /// <summary>A force over one physics step; no gravity acts, as there is no ground.</summary>
        public void AddForce(Vector3 force) => velocity += force * FixedStep / mass;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class CapsuleCollider : Collider
    {
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public static class Physics
    {
        /// <summary>The nearest collider the ray meets; those the ray starts inside are not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float nearest = float.MaxValue;
            foreach (Collider collider in Host.Colliders())
            {
                Vector3 centre = collider.transform.position;
                Vector3 m = origin - centre;
                float b = Vector3.Dot(m, d);
                float c = Vector3.Dot(m, m) - collider.radius * collider.radius;
                if (c <= 0 || b > 0 || b * b - c < 0)
                {
                    continue;
                }
                float t = -b - MathF.Sqrt(b * b - c);
                if (t < nearest)
                {
                    nearest = t;
                    hitInfo.point = origin + d * t;
                    hitInfo.normal = (hitInfo.point - centre).normalized;
                }
            }
            return nearest < float.MaxValue;
        }
    }
}
