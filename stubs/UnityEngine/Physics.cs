// Stand-in for Unity's engine (UnityEngine): colliders as boxes (bounds, RaycastAll, trigger enter/exit), Rigidbody data, LayerMask, Animator IK
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int i) { return new LayerMask { value = i }; }
        public static int NameToLayer(string name) { return string.IsNullOrEmpty(name) ? -1 : Array.IndexOf(Host.layers, name); }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider { get; internal set; }
    }

    public class Collider : Component
    {
        bool on = true;
        public bool enabled { get { return on; } set { on = value; } }
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Quaternion q = transform.rotation;
                Vector3 x = q * new Vector3(size.x * s.x, 0, 0), y = q * new Vector3(0, size.y * s.y, 0), z = q * new Vector3(0, 0, size.z * s.z);
                return new Bounds(transform.position + q * Vector3.Scale(center, s), new Vector3(Mathf.Abs(x.x) + Mathf.Abs(y.x) + Mathf.Abs(z.x), Mathf.Abs(x.y) + Mathf.Abs(y.y) + Mathf.Abs(z.y), Mathf.Abs(x.z) + Mathf.Abs(y.z) + Mathf.Abs(z.z)));
            }
        }
    }



    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public bool isKinematic;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~4;
        internal static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders()
        {
            List<Collider> l = new List<Collider>();
            foreach (Object o in Host.FindAll(typeof(Collider))) if (((Collider)o).enabled) l.Add((Collider)o);
            return l;
        }

        internal static bool Hit(Collider c, Vector3 origin, Vector3 dir, float max, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Bounds b = c.bounds;
            Vector3 lo = b.min, hi = b.max;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            int axis = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(dir[i]) < 1e-8f) { if (origin[i] < lo[i] || origin[i] > hi[i]) return false; continue; }
                float t1 = (lo[i] - origin[i]) / dir[i], t2 = (hi[i] - origin[i]) / dir[i];
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                if (t1 > near) { near = t1; axis = i; }
                far = Mathf.Min(far, t2);
            }
            if (near > far || near < 0 || near > max) return false;
            Vector3 n = Vector3.zero;
            n[axis] = -Mathf.Sign(dir[axis]);
            hit = new RaycastHit { collider = c, distance = near, point = origin + dir * near, normal = n };
            return true;
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit> l = new List<RaycastHit>();
            RaycastHit h;
            direction = direction.normalized;
            foreach (Collider c in Colliders())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && Hit(c, origin, direction, maxDistance, out h)) l.Add(h);
            return l.ToArray();
        }

        internal static void Triggers()
        {
            List<Collider> all = Colliders();
            Vector3[] lo = new Vector3[all.Count], hi = new Vector3[all.Count];
            for (int i = 0; i < all.Count; i++) { Bounds k = all[i].bounds; lo[i] = k.min; hi[i] = k.max; }
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                if (all[i].isTrigger)
                    for (int j = 0; j < all.Count; j++)
                    {
                        Collider a = all[i], b = all[j];
                        if (lo[i].x > hi[j].x || hi[i].x < lo[j].x || lo[i].y > hi[j].y || hi[i].y < lo[j].y || lo[i].z > hi[j].z || hi[i].z < lo[j].z) continue;
                        if (j == i || b.isTrigger && j < i || a.gameObject == b.gameObject) continue;
                        Rigidbody ra = a.attachedRigidbody;
                        if (ra == null || ra != b.attachedRigidbody) now.Add(a.id < b.id ? (a, b) : (b, a));
                    }
            foreach ((Collider, Collider) p in now) if (!pairs.Contains(p)) Send(p, "OnTriggerEnter");
            foreach ((Collider, Collider) p in pairs) if (!now.Contains(p) && all.Contains(p.Item1) && all.Contains(p.Item2)) Send(p, "OnTriggerExit");
            pairs = now;
        }

        static void Send((Collider, Collider) p, string message)
        {
            To(p.Item1, p.Item2, message);
            To(p.Item2, p.Item1, message);
        }

        static void To(Collider self, Collider other, string message)
        {
            if (!self || !other) return;
            List<GameObject> targets = new List<GameObject> { self.gameObject };
            Rigidbody r = self.attachedRigidbody;
            if (r != null && r.gameObject != self.gameObject) targets.Add(r.gameObject);
            foreach (GameObject go in targets)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour && ((MonoBehaviour)c).isActiveAndEnabled && !c.destroyed) Host.Life(c, message, other);
        }
    }

    public enum AvatarIKGoal { LeftFoot, RightHand }

    public class Animator : Behaviour
    {
        Dictionary<AvatarIKGoal, Vector3> ikPos = new Dictionary<AvatarIKGoal, Vector3>();
        Dictionary<AvatarIKGoal, Quaternion> ikRot = new Dictionary<AvatarIKGoal, Quaternion>();
        Dictionary<AvatarIKGoal, float> ikPosW = new Dictionary<AvatarIKGoal, float>();
        public void SetIKPosition(AvatarIKGoal goal, Vector3 p) { ikPos[goal] = p; }
        public Vector3 GetIKPosition(AvatarIKGoal goal) { Vector3 p; return ikPos.TryGetValue(goal, out p) ? p : transform.position; }
        public void SetIKPositionWeight(AvatarIKGoal goal, float w) { ikPosW[goal] = w; }
        public float GetIKPositionWeight(AvatarIKGoal goal) { float w; ikPosW.TryGetValue(goal, out w); return w; }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion r) { ikRot[goal] = r; }
    }
}
