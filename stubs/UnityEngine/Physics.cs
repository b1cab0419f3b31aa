// Stand-in for the Unity engine's physics: no dynamics (the host places bodies), only box overlaps, their messages and ray casts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
                    if (r) return r;
                }
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal Vector3[] Corners()
        {
            Vector3[] c = new Vector3[8];
            for (int i = 0; i < 8; i++)
                c[i] = transform.TransformPoint(center + Vector3.Scale(size, new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f)));
            return c;
        }
    }

    public class WheelCollider : Collider
    {
        public Vector3 center;
        /// <summary>
        /// rpm is a writable field that nothing here updates, unlike Unity, where it is read-only
        /// and computed by the wheel simulation.
        /// </summary>
        public float radius = 0.5f, suspensionDistance = 0.3f, steerAngle, motorTorque, brakeTorque, rpm;
    }

    public class Rigidbody : Component { }

    public class ConstantForce : Behaviour
    {
        public Vector3 force;
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collider collider;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        static Dictionary<(BoxCollider, BoxCollider), bool> contacts = new Dictionary<(BoxCollider, BoxCollider), bool>();

        static BoxCollider[] Boxes()
        {
            return Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled).ToArray();
        }

        internal static void Forget() { contacts.Clear(); }

        // After each FixedUpdate: trigger and collision messages for overlapping boxes.
        internal static void Simulate()
        {
            BoxCollider[] boxes = Boxes();
            Vector3[][] corners = boxes.Select(b => b.Corners()).ToArray();
            Rigidbody[] bodies = boxes.Select(b => b.attachedRigidbody).ToArray();
            Dictionary<(BoxCollider, BoxCollider), bool> now = new Dictionary<(BoxCollider, BoxCollider), bool>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    Rigidbody ra = bodies[i], rb = bodies[j];
                    if ((ra == null && rb == null) || (object)ra == rb || !Overlap(corners[i], corners[j])) continue;
                    // Solid pairs only ever get OnCollisionEnter, while Unity also sends
                    // OnCollisionStay and OnCollisionExit. Here a solid pair that parts and
                    // touches again gets a new Enter.
                    bool trigger = a.isTrigger || b.isTrigger, had = contacts.ContainsKey((a, b));
                    now[(a, b)] = trigger;
                    if (trigger)
                    {
                        if (!had) Send(a, b, "OnTriggerEnter");
                        Send(a, b, "OnTriggerStay");
                    }
                    else if (!had) Send(a, b, "OnCollisionEnter");
                }
            foreach (var old in contacts)
                if (old.Value && !now.ContainsKey(old.Key) && old.Key.Item1 && old.Key.Item2) Send(old.Key.Item1, old.Key.Item2, "OnTriggerExit");
            contacts = now;
        }

        static void Send(BoxCollider a, BoxCollider b, string message)
        {
            SendTo(a, b, message);
            SendTo(b, a, message);
        }

        static void SendTo(Collider self, Collider other, string message)
        {
            object arg = message == "OnCollisionEnter" ? new Collision { gameObject = other.gameObject, collider = other } : (object)other;
            Rigidbody r = self.attachedRigidbody;
            // Disabled behaviours get nothing here, unlike Unity, which also sends trigger and
            // collision messages to disabled MonoBehaviours.
            foreach (GameObject go in r != null && r.gameObject != self.gameObject ? new[] { self.gameObject, r.gameObject } : new[] { self.gameObject })
                foreach (Behaviour c in go.components.OfType<Behaviour>().ToArray())
                    if (c && c.enabled && go.activeInHierarchy && self && other) Engine.Call(c, message, arg);
        }

        static bool Overlap(Vector3[] a, Vector3[] b)
        {
            Vector3[] ea = { a[1] - a[0], a[2] - a[0], a[4] - a[0] }, eb = { b[1] - b[0], b[2] - b[0], b[4] - b[0] };
            List<Vector3> axes = new List<Vector3>(ea.Concat(eb));
            foreach (Vector3 x in ea) foreach (Vector3 y in eb) axes.Add(Vector3.Cross(x, y));
            foreach (Vector3 axis in axes)
            {
                if (axis.magnitude < 1e-6f) continue;
                float minA = a.Min(p => Vector3.Dot(p, axis)), maxA = a.Max(p => Vector3.Dot(p, axis));
                float minB = b.Min(p => Vector3.Dot(p, axis)), maxB = b.Max(p => Vector3.Dot(p, axis));
                if (maxA < minB || maxB < minA) return false;
            }
            return true;
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            Vector3 end = origin + direction.normalized * maxDistance;
            foreach (BoxCollider box in Boxes())
            {
                // Slab test in the box's own space; s runs 0..1 along the ray.
                Vector3 o = box.transform.InverseTransformPoint(origin) - box.center, e = box.transform.InverseTransformPoint(end) - box.center;
                float enter = 0, exit = 1;
                bool miss = false;
                for (int k = 0; k < 3 && !miss; k++)
                {
                    float p = k == 0 ? o.x : k == 1 ? o.y : o.z, d = (k == 0 ? e.x : k == 1 ? e.y : e.z) - p;
                    float h = (k == 0 ? box.size.x : k == 1 ? box.size.y : box.size.z) / 2;
                    if (float.IsNaN(p) || float.IsInfinity(p)) miss = true;
                    else if (Math.Abs(d) < 1e-9f) miss = p < -h || p > h;
                    else
                    {
                        float s1 = (-h - p) / d, s2 = (h - p) / d;
                        enter = Math.Max(enter, Math.Min(s1, s2));
                        exit = Math.Min(exit, Math.Max(s1, s2));
                        miss = enter > exit;
                    }
                }
                // A ray that starts inside a box does not hit it.
                if (miss || (o.x > -box.size.x / 2 && o.x < box.size.x / 2 && o.y > -box.size.y / 2 && o.y < box.size.y / 2 && o.z > -box.size.z / 2 && o.z < box.size.z / 2)) continue;
                hits.Add(new RaycastHit { point = origin + (end - origin) * enter, distance = maxDistance * enter, collider = box });
            }
            return hits.ToArray();
        }
    }
}
