// Stand-in for the Unity engine: physics holders (rigidbodies and colliders keep their settings; queries hit nothing).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public bool detectCollisions { get; set; } = true;
        public float mass { get; set; } = 1;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        Vector3 Change(Vector3 f, ForceMode mode) => mode switch
        {
            ForceMode.VelocityChange => f, ForceMode.Impulse => f / mass,
            ForceMode.Acceleration => f * Time.fixedDeltaTime, _ => f * Time.fixedDeltaTime / mass
        };
        /// <summary>
        /// Velocity changes at once; Unity applies forces at the next physics step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { if (!isKinematic) velocity += Change(force, mode); }
        /// <summary>
        /// The position is ignored; in Unity an off-centre force also adds torque.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) => AddForce(force, mode);
        /// <summary>
        /// Torque gets the mass-based scaling used for forces; Unity scales it by the inertia
        /// tensor instead.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { if (!isKinematic) angularVelocity += Change(torque, mode); }
        /// <summary>
        /// upwardsModifier is ignored; in Unity it lowers the apparent explosion centre so objects
        /// are lifted.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0, ForceMode mode = ForceMode.Force)
        {
            var d = transform.position - explosionPosition;
            if (d.magnitude <= explosionRadius) AddForce(d.normalized * explosionForce * (1 - d.magnitude / Mathf.Max(explosionRadius, 1e-4f)), mode);
        }
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => AddTorque(transform.TransformDirection(torque), mode);
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        /// <summary>
        /// Returns the bounds centre; Unity returns the nearest point on the collider, or the
        /// position itself when it lies inside.
        /// </summary>
        public Vector3 ClosestPoint(Vector3 position) => bounds.center;
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale));
    }
    public class CapsuleCollider : Collider { }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider?.transform;
    }
    public struct ContactPoint { public Vector3 point { get; set; } public Vector3 normal { get; set; } }
    public class Collision
    {
        public Collider collider { get; set; }
        public Transform transform => collider?.transform;
        public ContactPoint[] contacts { get; set; } = Array.Empty<ContactPoint>();
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { hitInfo = default; return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) { hitInfo = default; return false; }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) => Array.Empty<RaycastHit>();
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1) => Array.Empty<Collider>();
        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results, int layerMask = -1) => 0;
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation = default, int layerMask = -1) => Array.Empty<Collider>();
    }

    public struct LayerMask
    {
        static readonly List<string> names = new() { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        public int value { get; set; }
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
        // Layers the project settings would name get the next free numbers, in the order they are first asked for.
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int i = names.IndexOf(layerName);
            if (i >= 0) return i;
            if (names.Count >= 32) return -1;
            names.Add(layerName); return names.Count - 1;
        }
    }
}
