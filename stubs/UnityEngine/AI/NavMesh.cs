// Stand-in for the Unity engine: UnityEngine.AI (an agent keeps its settings and walks straight to its destination; paths are straight and complete).

namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }
    public sealed class NavMeshPath { public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid; public Vector3[] corners { get; internal set; } = new Vector3[0]; }

    public static class NavMesh
    {
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        { path.status = NavMeshPathStatus.PathComplete; path.corners = new[] { sourcePosition, targetPosition }; return true; }
    }

    // The one part that acts: on the frame loop an agent that is not stopped walks straight toward its destination at its speed.
    public class NavMeshAgent : MonoBehaviour
    {
        [System.NonSerialized] Vector3 dest;
        [System.NonSerialized] bool hasDest;
        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120;
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;
        public bool updateRotation { get; set; } = true;
        public bool isStopped { get; set; }
        public bool hasPath => hasDest;
        public Vector3 velocity { get; set; }
        public bool SetDestination(Vector3 target) { dest = target; hasDest = true; return true; }
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path) => NavMesh.CalculatePath(transform.position, targetPosition, -1, path);
        public bool SetPath(NavMeshPath path) { if (path.corners.Length > 0) SetDestination(path.corners[path.corners.Length - 1]); return true; }
        void Update() { if (hasDest && !isStopped) transform.position = Vector3.MoveTowards(transform.position, dest, speed * Time.deltaTime); }
    }

    public class NavMeshObstacle : Behaviour { }
}
