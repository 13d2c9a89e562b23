// Stand-in for Unity's physics and navigation (UnityEngine, UnityEngine.AI), written for this
// project: not the engine. Every collider is an axis-aligned box around its object's world position.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;

        internal virtual Vector3 Center => transform.position;
        internal virtual Vector3 Size => Vector3.zero;
        internal Vector3 Min => Center - Size / 2;
        internal Vector3 Max => Center + Size / 2;

        internal bool Overlaps(Collider o) =>
            Min.x < o.Max.x && o.Min.x < Max.x && Min.y < o.Max.y && o.Min.y < Max.y && Min.z < o.Max.z && o.Min.z < Max.z;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 Center => transform.position + center;
        internal override Vector3 Size => size;
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        public Vector3 center;

        internal override Vector3 Center => transform.position + center;
        internal override Vector3 Size => new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius);

        // Moves by the motion, but comes to rest on top of a solid collider it would sink into,
        // or has sunk into by less than Unity's default skin width (0.08), as after shrinking.
        public void Move(Vector3 motion)
        {
            float bottom = Min.y;
            transform.position = transform.position + motion;
            if (motion.y >= 0) return;
            foreach (Collider c in Physics.Colliders())
                if (c != this && !c.isTrigger && bottom >= c.Max.y - 0.08f && Overlaps(c))
                    transform.position = transform.position + new Vector3(0, c.Max.y - Min.y, 0);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// Adds the force straight to the velocity, ignoring mass, time step and force mode,
        /// whereas Unity's default mode applies the force over the physics step scaled by mass.
        /// </summary>
        public void AddForce(Vector3 force) { velocity = velocity + force; }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();

        internal static List<Collider> Colliders() =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();

        // Enter on the first frame of an overlap, Stay after, Exit when it ends; a pair whose
        // object was deactivated is dropped without Exit.
        internal static void Step()
        {
            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            // Pairs need only a trigger here, with no check for a Rigidbody, which Unity needs on
            // one side (a CharacterController also serves) before it sends trigger messages.
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j]))
                        now.Add((all[i], all[j]));
            foreach (var p in now)
                Notify(p, pairs.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var p in pairs)
                if (!now.Contains(p) && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy)
                    Notify(p, "OnTriggerExit");
            pairs = now;
        }

        static void Notify((Collider a, Collider b) p, string message)
        {
            foreach (MonoBehaviour m in Engine.Behaviours(p.a.gameObject)) Engine.Send(m, message, p.b);
            foreach (MonoBehaviour m in Engine.Behaviours(p.b.gameObject)) Engine.Send(m, message, p.a);
        }

        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
        {
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 min = c.Min, max = c.Max;
                var closest = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
                if (Vector3.Distance(closest, position) <= radius) return true;
            }
            return false;
        }

        // The nearest collider box that the ray enters; one it starts inside is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (Collider c in Colliders())
            {
                float enter = float.MinValue, exit = float.MaxValue;
                float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
                float[] lo = { c.Min.x, c.Min.y, c.Min.z }, hi = { c.Max.x, c.Max.y, c.Max.z };
                for (int k = 0; k < 3; k++)
                {
                    if (Math.Abs(d[k]) < 1e-7f)
                    {
                        if (o[k] < lo[k] || o[k] > hi[k]) exit = float.MinValue;
                        continue;
                    }
                    float t1 = (lo[k] - o[k]) / d[k], t2 = (hi[k] - o[k]) / d[k];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter > 0 && enter <= exit && enter < best)
                {
                    best = enter;
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return hitInfo.collider != null;
        }
    }
}

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete, PathInvalid }

    public class NavMeshPath
    {
        public NavMeshPathStatus status = NavMeshPathStatus.PathInvalid;
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        bool hasDestination;
        Vector3 target;

        public Vector3 destination
        {
            get => target;
            set { target = value; hasDestination = true; }
        }

        // The stand-in's walkable area is the whole plane, so every path is complete.
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path)
        {
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }

        internal void Step()
        {
            if (hasDestination)
                transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        }
    }
}
