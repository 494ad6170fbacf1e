// Stand-in for Unity's physics (UnityEngine): plain, with axis-aligned boxes. A non-kinematic
// Rigidbody falls under gravity and moves by its velocity; one that comes down onto a box rests on
// it; a new contact sends OnCollisionEnter to the scripts of both objects; SphereCast finds the
// nearest box below.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Force and Acceleration change the velocity at once, using the frame's
            // Time.deltaTime, unlike Unity, which applies them at the next physics step over the
            // fixed timestep.
            switch (mode)
            {
                case ForceMode.Force: velocity += force * (Time.deltaTime / mass); break;
                case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.TransformDirection(force), mode); }
        public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal abstract void Kutu(out Vector3 min, out Vector3 max);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override void Kutu(out Vector3 min, out Vector3 max)
        {
            Vector3 s = Vector3.Scale(transform.lossyScale, size) / 2f;
            s = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
            Vector3 c = transform.TransformPoint(center);
            min = c - s;
            max = c + s;
        }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        /// <summary>
        /// The box ignores center, direction, rotation and scale, unlike Unity's capsule, which
        /// follows all of these.
        /// </summary>
        internal override void Kutu(out Vector3 min, out Vector3 max)
        {
            Vector3 s = new Vector3(radius, height / 2f, radius);
            min = transform.position - s;
            max = transform.position + s;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static readonly Dictionary<Rigidbody, HashSet<Collider>> temaslar = new Dictionary<Rigidbody, HashSet<Collider>>();

        static bool Var(Component c) { return !c.destroyed && c.gameObject.InScene && c.gameObject.activeInHierarchy; }

        // The boxes that stay where they are: colliders with no moving body of their own.
        static List<Collider> Duranlar()
        {
            return Engine.objects.Where(o => o.InScene && o.activeInHierarchy)
                .Where(o => { Rigidbody rb = o.GetComponent<Rigidbody>(); return rb == null || rb.isKinematic; })
                .SelectMany(o => o.components.OfType<Collider>())
                .Where(c => c.enabled && !c.isTrigger).ToList();
        }

        /// <summary>
        /// Moving bodies are tested only against colliders with no moving body of their own, never
        /// against each other, unlike Unity, where two moving bodies also collide.
        /// </summary>
        internal static void Step(float dt)
        {
            List<Collider> duranlar = Duranlar();
            foreach (Rigidbody rb in Engine.objects.Where(o => o.InScene && o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
            {
                Collider kendi = rb.GetComponent<Collider>();
                if (rb.isKinematic || kendi == null)
                {
                    temaslar.Remove(rb);
                    continue;
                }
                if (rb.useGravity) rb.velocity += gravity * dt;
                kendi.Kutu(out Vector3 eskiMin, out Vector3 eskiMax);
                rb.transform.position += rb.velocity * dt;

                HashSet<Collider> yeni = new HashSet<Collider>();
                foreach (Collider c in duranlar)
                {
                    kendi.Kutu(out Vector3 min, out Vector3 max);
                    c.Kutu(out Vector3 cmin, out Vector3 cmax);
                    float dx = System.Math.Min(max.x - cmin.x, cmax.x - min.x);
                    float dy = System.Math.Min(max.y - cmin.y, cmax.y - min.y);
                    float dz = System.Math.Min(max.z - cmin.z, cmax.z - min.z);
                    if (dx <= 0 || dy <= 0 || dz <= 0) continue;
                    yeni.Add(c);
                    Vector3 v = rb.velocity;
                    if (eskiMin.y >= cmax.y - 0.05f)
                    {
                        // came down onto the box: rest on it
                        rb.transform.position += new Vector3(0, cmax.y - min.y, 0);
                        if (v.y < 0) v.y = 0;
                    }
                    else if (dy <= dx && dy <= dz)
                    {
                        float yon = max.y - cmin.y < cmax.y - min.y ? -1 : 1;
                        rb.transform.position += new Vector3(0, dy * yon, 0);
                        if (v.y * yon < 0) v.y = 0;
                    }
                    else if (dx <= dz)
                    {
                        float yon = max.x - cmin.x < cmax.x - min.x ? -1 : 1;
                        rb.transform.position += new Vector3(dx * yon, 0, 0);
                        if (v.x * yon < 0) v.x = 0;
                    }
                    else
                    {
                        float yon = max.z - cmin.z < cmax.z - min.z ? -1 : 1;
                        rb.transform.position += new Vector3(0, 0, dz * yon);
                        if (v.z * yon < 0) v.z = 0;
                    }
                    rb.velocity = v;
                }

                temaslar.TryGetValue(rb, out HashSet<Collider> onceki);
                temaslar[rb] = yeni;
                foreach (Collider c in yeni)
                {
                    if (onceki != null && onceki.Contains(c)) continue;
                    Gonder(c.gameObject, rb.gameObject);
                    Gonder(rb.gameObject, c.gameObject);
                }
            }
        }

        static void Gonder(GameObject alan, GameObject diger)
        {
            Collision col = new Collision { gameObject = diger };
            foreach (MonoBehaviour b in alan.components.OfType<MonoBehaviour>().ToArray())
                if (Var(b)) Engine.Mesaj(b, "OnCollisionEnter", col);
        }

        // Only straight down is cast, which is all the controller asks.
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            hitInfo = new RaycastHit();
            float enYakin = float.MaxValue;
            foreach (Collider c in Duranlar())
            {
                c.Kutu(out Vector3 min, out Vector3 max);
                if (origin.x <= min.x - radius || origin.x >= max.x + radius || origin.z <= min.z - radius || origin.z >= max.z + radius) continue;
                float mesafe = origin.y - radius - max.y;
                if (max.y > origin.y || mesafe > maxDistance || mesafe >= enYakin) continue;
                enYakin = mesafe;
                // The normal is always up and the point lies on the box's top face, unlike Unity,
                // which reports the actual surface normal and contact point of the sphere.
                hitInfo = new RaycastHit { collider = c, normal = Vector3.up, point = new Vector3(origin.x, max.y, origin.z), distance = System.Math.Max(mesafe, 0f) };
            }
            return hitInfo.collider != null;
        }
    }
}
