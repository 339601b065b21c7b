// Stand-in for the Unity engine (old API, namespace UnityEngine): NavMeshAgent, NavMesh. There is no baked navigation
// mesh: SamplePosition finds nothing; an agent keeps its settings and its destination, and each frame (after the
// scripts' Update) moves straight toward it at its speed, up to its stopping distance, unless stopped (a new
// destination sets it going again).
namespace UnityEngine
{
	/// <summary>
	/// Agents join the shared list on their first destination; Tick drops destroyed ones and moves
	/// the rest at full speed from the first frame, turning at once, so acceleration, angularSpeed,
	/// radius, height and avoidance are kept but never used.
	/// </summary>
	public enum ObstacleAvoidanceType
	{
		NoObstacleAvoidance = 0,
		LowQualityObstacleAvoidance = 1,
		MedQualityObstacleAvoidance = 2,
		GoodQualityObstacleAvoidance = 3,
		HighQualityObstacleAvoidance = 4
	}

	public enum NavMeshPathStatus
	{
		PathComplete = 0,
		PathPartial = 1,
		PathInvalid = 2
	}

	public struct NavMeshHit
	{
		public Vector3 position { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public int mask { get; set; }
		public bool hit { get; set; }
	}

	public sealed class NavMesh
	{
		public const int AllAreas = -1;

		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit();
			return false;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		private float m_Speed = 3.5f;
		private float m_AngularSpeed = 120f;
		private float m_Acceleration = 8f;
		private float m_Radius = 0.5f;
		private float m_Height = 2f;
		private bool m_UpdatePosition = true;
		private bool m_UpdateRotation = true;
		private ObstacleAvoidanceType m_Avoidance = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		private Vector3 m_Destination;
		private bool m_HasPath;
		private bool m_Stopped;
		private static readonly System.Collections.Generic.List<NavMeshAgent> s_Agents = new System.Collections.Generic.List<NavMeshAgent>();

		public float speed { get { return m_Speed; } set { m_Speed = value; } }
		public float angularSpeed { get { return m_AngularSpeed; } set { m_AngularSpeed = value; } }
		public float acceleration { get { return m_Acceleration; } set { m_Acceleration = value; } }
		public float stoppingDistance { get; set; }
		public float radius { get { return m_Radius; } set { m_Radius = value; } }
		public float height { get { return m_Height; } set { m_Height = value; } }
		public bool autoTraverseOffMeshLink { get; set; }
		public ObstacleAvoidanceType obstacleAvoidanceType { get { return m_Avoidance; } set { m_Avoidance = value; } }
		public Vector3 velocity { get; set; }
		public NavMeshPathStatus pathStatus { get { return m_HasPath ? NavMeshPathStatus.PathComplete : NavMeshPathStatus.PathInvalid; } }

		public Vector3 destination
		{
			get { return m_Destination; }
			set { SetDestination(value); }
		}

		public float remainingDistance
		{
			get { return m_HasPath && transform != null ? Vector3.Distance(transform.position, m_Destination) : 0f; }
		}

		public Vector3 nextPosition
		{
			get { return transform != null ? transform.position : Vector3.zero; }
			// Ignored here; Unity moves the agent's simulated position.
			set { }
		}

		public bool SetDestination(Vector3 target)
		{
			m_Destination = target;
			m_HasPath = true;
			m_Stopped = false;
			if (!s_Agents.Contains(this))
				s_Agents.Add(this);
			return true;
		}

		internal static void Tick()
		{
			foreach (NavMeshAgent a in s_Agents.ToArray())
			{
				if (a.m_Destroyed)
					s_Agents.Remove(a);
				else if (!a.m_Stopped && a.m_HasPath && a.m_UpdatePosition && a.enabled && a.gameObject.activeInHierarchy)
				{
					Transform tf = a.transform;
					Vector3 to = a.m_Destination - tf.position;
					if (to.magnitude <= a.stoppingDistance)
						continue;
					tf.position = Vector3.MoveTowards(tf.position, a.m_Destination, a.m_Speed * Time.deltaTime);
					if (a.m_UpdateRotation && new Vector3(to.x, 0f, to.z).sqrMagnitude > 1e-6f)
						tf.rotation = Quaternion.LookRotation(new Vector3(to.x, 0f, to.z));
				}
			}
		}

		public void Stop() { m_Stopped = true; }
		/// <summary>
		/// stopUpdates is ignored.
		/// </summary>
		public void Stop(bool stopUpdates) { m_Stopped = true; }
		public void Resume() { m_Stopped = false; }

		public bool Warp(Vector3 newPosition)
		{
			if (transform != null)
				transform.position = newPosition;
			return true;
		}
	}
}
