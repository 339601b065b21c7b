// Stand-in for the Unity engine: physics. Raycasts, line casts, sphere casts and OverlapSphere test the enabled
// colliders of active objects in the scene (box, sphere, capsule, character controller; a mesh collider is never hit)
// on the layers of the mask, as Unity does (a ray starting inside a collider does not hit it; a sphere cast tests the
// colliders grown by its radius); nothing else is simulated: bodies keep the values set on them, capsule casts hit
// nothing, CharacterController.Move moves its transform and stops a move down on the floor (a trigger is no floor),
// and tells the enabled trigger colliders it enters or leaves (OnTriggerEnter/OnTriggerExit, with the controller).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Every query gathers the enabled colliders of active objects whose layer bit is in the mask,
	/// asks each collider's Enter for its first entry along the normalized direction (a sphere cast
	/// grows the shape by its radius), and keeps the hits within range, nearest first. Raycast,
	/// Linecast and SphereCast return the first of these hits. The ray-sphere, ray-capsule and
	/// segment-distance helpers serve the sphere, capsule and controller colliders, and each
	/// collider's Distance serves OverlapSphere and the controller's trigger check.
	/// </summary>
	public static class Physics
	{
		public const int IgnoreRaycastLayer = 4;
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;

		private static readonly bool[,] s_IgnoredLayers = new bool[32, 32];

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(origin, direction, out h, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Cast(origin, direction, 0f, out hitInfo, maxDistance, layerMask); }
		public static bool Raycast(Ray ray) { return Raycast(ray.origin, ray.direction); }
		public static bool Raycast(Ray ray, float maxDistance) { return Raycast(ray.origin, ray.direction, maxDistance); }
		public static bool Raycast(Ray ray, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, maxDistance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask); }

		public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray.origin, ray.direction, Mathf.Infinity, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return RaycastAll(ray.origin, ray.direction, maxDistance, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return RaycastAll(ray.origin, ray.direction, maxDistance, layerMask); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction) { return RaycastAll(origin, direction, Mathf.Infinity, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) { return RaycastAll(origin, direction, maxDistance, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { return Hits(origin, direction, 0f, maxDistance, layerMask).ToArray(); }

		public static bool Linecast(Vector3 start, Vector3 end) { RaycastHit h; return Linecast(start, end, out h, DefaultRaycastLayers); }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask) { RaycastHit h; return Linecast(start, end, out h, layerMask); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) { return Linecast(start, end, out hitInfo, DefaultRaycastLayers); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) { return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask); }

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo) { return SphereCast(origin, radius, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return SphereCast(origin, radius, direction, out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Cast(origin, direction, radius, out hitInfo, maxDistance, layerMask); }
		public static bool SphereCast(Ray ray, float radius) { RaycastHit h; return SphereCast(ray.origin, radius, ray.direction, out h); }
		public static bool SphereCast(Ray ray, float radius, float maxDistance) { RaycastHit h; return SphereCast(ray.origin, radius, ray.direction, out h, maxDistance); }
		public static bool SphereCast(Ray ray, float radius, float maxDistance, int layerMask) { RaycastHit h; return SphereCast(ray.origin, radius, ray.direction, out h, maxDistance, layerMask); }
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo) { return SphereCast(ray.origin, radius, ray.direction, out hitInfo); }
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance) { return SphereCast(ray.origin, radius, ray.direction, out hitInfo, maxDistance); }
		public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask) { return SphereCast(ray.origin, radius, ray.direction, out hitInfo, maxDistance, layerMask); }

		public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction) { return false; }
		public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float maxDistance) { return false; }
		public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float maxDistance, int layerMask) { return false; }
		public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
		public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
		public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = new RaycastHit(); return false; }

		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Queried(layerMask))
			{
				if (c.Distance(position) <= radius)
					found.Add(c);
			}
			return found.ToArray();
		}

		// The enabled colliders of active objects on the mask's layers.
		static List<Collider> Queried(int layerMask)
		{
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (c.enabled && c.gameObject.activeInHierarchy && ((1 << c.gameObject.layer) & layerMask) != 0)
					found.Add(c);
			}
			return found;
		}

		static List<RaycastHit> Hits(Vector3 origin, Vector3 direction, float radius, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			if (direction.sqrMagnitude <= 0f)
				return hits;
			Vector3 dir = direction.normalized;
			foreach (Collider c in Queried(layerMask))
			{
				RaycastHit hit;
				if (c.Cast(origin, dir, radius, maxDistance, out hit))
					hits.Add(hit);
			}
			// Nearest first, which Cast relies on to pick the first hit; Unity's RaycastAll gives
			// its hits in no set order.
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits;
		}

		static bool Cast(Vector3 origin, Vector3 direction, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = Hits(origin, direction, radius, maxDistance, layerMask);
			hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
			return hits.Count > 0;
		}

		// The nearest entry of the ray into the sphere (c, r) at or after t = 0; false when it starts inside or misses.
		internal static bool RaySphere(Vector3 o, Vector3 d, Vector3 c, float r, out float t)
		{
			Vector3 m = o - c;
			float b = Vector3.Dot(m, d), k = Vector3.Dot(m, m) - r * r;
			t = 0f;
			if (k <= 0f)
				return false;
			float disc = b * b - k;
			if (b > 0f || disc < 0f)
				return false;
			t = -b - Mathf.Sqrt(disc);
			return true;
		}

		// The nearest entry of the ray into the capsule of segment (p, q) and radius r.
		internal static bool RayCapsule(Vector3 o, Vector3 d, Vector3 p, Vector3 q, float r, out float t, out Vector3 normal)
		{
			t = 0f;
			normal = Vector3.zero;
			Vector3 axis = q - p;
			float len = axis.magnitude;
			if (SegmentDistance(o, p, q) <= r)
				return false;
			bool found = false;
			float best = float.MaxValue;
			if (len > 0f)
			{
				Vector3 u = axis / len;
				Vector3 mo = (o - p) - u * Vector3.Dot(o - p, u);
				Vector3 md = d - u * Vector3.Dot(d, u);
				float a = Vector3.Dot(md, md), b = Vector3.Dot(mo, md), k = Vector3.Dot(mo, mo) - r * r;
				float disc = b * b - a * k;
				if (a > 0f && disc >= 0f)
				{
					float ct = (-b - Mathf.Sqrt(disc)) / a;
					float along = Vector3.Dot(o + d * ct - p, u);
					if (ct >= 0f && along >= 0f && along <= len)
					{
						best = ct;
						Vector3 at = o + d * ct;
						normal = (at - (p + u * along)).normalized;
						found = true;
					}
				}
			}
			foreach (Vector3 end in new[] { p, q })
			{
				float st;
				if (RaySphere(o, d, end, r, out st) && st < best)
				{
					best = st;
					normal = (o + d * st - end).normalized;
					found = true;
				}
			}
			t = best;
			return found;
		}

		internal static float SegmentDistance(Vector3 x, Vector3 p, Vector3 q)
		{
			Vector3 axis = q - p;
			float l2 = axis.sqrMagnitude;
			float s = l2 > 0f ? Mathf.Clamp01(Vector3.Dot(x - p, axis) / l2) : 0f;
			return (x - (p + axis * s)).magnitude;
		}


		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (layer1 < 0 || layer1 >= 32 || layer2 < 0 || layer2 >= 32)
				throw new ArgumentException("layer numbers must be between 0 and 31");
			s_IgnoredLayers[layer1, layer2] = ignore;
			s_IgnoredLayers[layer2, layer1] = ignore;
		}

	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform { get { Collider c = collider; return c != null ? c.transform : null; } }
		public Rigidbody rigidbody { get { Collider c = collider; return c != null ? c.attachedRigidbody : null; } }
	}

	public class Collider : Component
	{
		private bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get; set; }
		public PhysicMaterial material { get; set; }
		public PhysicMaterial sharedMaterial { get; set; }
		/// <summary>
		/// Looks only on this object; Unity's attachedRigidbody also finds a Rigidbody on a parent.
		/// </summary>
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>
		/// Colliders that do not override this (sphere, capsule, controller, mesh) get a zero-size
		/// box at the object's position, so ClosestPointOnBounds returns that position; Unity gives
		/// the bounds of the real shape.
		/// </summary>
		public virtual Bounds bounds
		{
			get { return new Bounds(transform != null ? transform.position : Vector3.zero, Vector3.zero); }
		}

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			Bounds b = bounds;
			Vector3 lo = b.min, hi = b.max;
			return new Vector3(Mathf.Clamp(position.x, lo.x, hi.x), Mathf.Clamp(position.y, lo.y, hi.y), Mathf.Clamp(position.z, lo.z, hi.z));
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			return enabled && ray.direction.sqrMagnitude > 0f && Cast(ray.origin, ray.direction.normalized, 0f, maxDistance, out hitInfo);
		}

		// The ray (d a unit vector) against this collider grown by radius: its first entry within maxDistance.
		internal bool Cast(Vector3 o, Vector3 d, float radius, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float t;
			Vector3 normal;
			if (!Enter(o, d, radius, out t, out normal) || t > maxDistance)
				return false;
			hit.distance = t;
			hit.point = o + d * t - normal * radius;
			hit.normal = normal;
			hit.collider = this;
			return true;
		}

		internal virtual bool Enter(Vector3 o, Vector3 d, float radius, out float t, out Vector3 normal)
		{
			t = 0f;
			normal = Vector3.zero;
			return false;
		}

		// The distance from a point to this collider's surface (0 inside).
		internal virtual float Distance(Vector3 point)
		{
			return float.MaxValue;
		}

		internal float Scale(int a, int b)
		{
			Vector3 s = transform.lossyScale;
			float[] v = { Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z) };
			return Math.Max(v[a], v[b]);
		}

		// A capsule's two end centres and radius in the world, along the local axis (0 x, 1 y, 2 z).
		internal void Capsule(Vector3 center, float radius, float height, int axis, out Vector3 p, out Vector3 q, out float r)
		{
			r = radius * Scale((axis + 1) % 3, (axis + 2) % 3);
			Vector3 ls = transform.lossyScale;
			float axisScale = Math.Abs(axis == 0 ? ls.x : axis == 1 ? ls.y : ls.z);
			float half = Math.Max(0f, height * axisScale * 0.5f - r);
			Vector3 dir = transform.TransformDirection(axis == 0 ? Vector3.right : axis == 1 ? Vector3.up : Vector3.forward);
			Vector3 c = transform.TransformPoint(center);
			p = c - dir * half;
			q = c + dir * half;
		}
	}

	public class PhysicMaterial : Object
	{
	}

	public class BoxCollider : Collider
	{
		private Vector3 m_Size = Vector3.one;

		public Vector3 center { get; set; }
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }

		public override Bounds bounds
		{
			get
			{
				if (transform == null)
					return new Bounds(center, size);
				Vector3 s = transform.lossyScale;
				Vector3 sz = Vector3.Scale(size, s);
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(sz.x), Math.Abs(sz.y), Math.Abs(sz.z)));
			}
		}

		// The slab test in the box's own space, its half size grown by the radius (in world units).
		internal override bool Enter(Vector3 o, Vector3 d, float radius, out float t, out Vector3 normal)
		{
			t = 0f;
			normal = Vector3.zero;
			Vector3 lo = transform.InverseTransformPoint(o);
			Vector3 ld = transform.InverseTransformPoint(o + d) - lo;
			Vector3 ls = transform.lossyScale;
			float[] oo = { lo.x - center.x, lo.y - center.y, lo.z - center.z };
			float[] dd = { ld.x, ld.y, ld.z };
			// Growing each half size by the radius makes a box with square edges and corners, so
			// near them a sphere cast hits a little earlier than Unity's, which sweeps the rounded
			// shape.
			float[] half = { size.x * 0.5f + Div(radius, ls.x), size.y * 0.5f + Div(radius, ls.y), size.z * 0.5f + Div(radius, ls.z) };
			float enter = float.MinValue, exit = float.MaxValue;
			int face = -1;
			float sign = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dd[i]) < 1e-9f)
				{
					if (oo[i] < -half[i] || oo[i] > half[i])
						return false;
					continue;
				}
				float t1 = (-half[i] - oo[i]) / dd[i], t2 = (half[i] - oo[i]) / dd[i];
				float s1 = -1f;
				if (t1 > t2)
				{
					float x = t1;
					t1 = t2;
					t2 = x;
					s1 = 1f;
				}
				if (t1 > enter)
				{
					enter = t1;
					face = i;
					sign = s1;
				}
				exit = Math.Min(exit, t2);
			}
			if (face < 0 || enter > exit || enter < 0f)
				return false;
			t = enter;
			Vector3 n = face == 0 ? Vector3.right : face == 1 ? Vector3.up : Vector3.forward;
			normal = transform.TransformDirection(n * sign).normalized;
			return true;
		}

		internal override float Distance(Vector3 point)
		{
			Vector3 l = transform.InverseTransformPoint(point) - center;
			Vector3 h = size * 0.5f;
			Vector3 c = new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z));
			return (transform.TransformPoint(c + center) - point).magnitude;
		}

		static float Div(float a, float b)
		{
			return Math.Abs(b) > 0f ? a / Math.Abs(b) : 0f;
		}
	}

	public class SphereCollider : Collider
	{
		private float m_Radius = 0.5f;

		public Vector3 center { get; set; }
		public float radius { get { return m_Radius; } set { m_Radius = value; } }

		internal override bool Enter(Vector3 o, Vector3 d, float grow, out float t, out Vector3 normal)
		{
			Vector3 c = transform.TransformPoint(center);
			normal = Vector3.zero;
			if (!Physics.RaySphere(o, d, c, radius * Math.Max(Scale(0, 1), Scale(1, 2)) + grow, out t))
				return false;
			normal = (o + d * t - c).normalized;
			return true;
		}

		internal override float Distance(Vector3 point)
		{
			return Math.Max(0f, (point - transform.TransformPoint(center)).magnitude - radius * Math.Max(Scale(0, 1), Scale(1, 2)));
		}
	}

	public class CapsuleCollider : Collider
	{
		private float m_Radius = 0.5f;
		private float m_Height = 2f;
		private int m_Direction = 1;

		public Vector3 center { get; set; }
		public float radius { get { return m_Radius; } set { m_Radius = value; } }
		public float height { get { return m_Height; } set { m_Height = value; } }
		public int direction { get { return m_Direction; } set { m_Direction = value; } }

		internal override bool Enter(Vector3 o, Vector3 d, float grow, out float t, out Vector3 normal)
		{
			Vector3 p, q;
			float r;
			Capsule(center, radius, height, direction, out p, out q, out r);
			return Physics.RayCapsule(o, d, p, q, r + grow, out t, out normal);
		}

		internal override float Distance(Vector3 point)
		{
			Vector3 p, q;
			float r;
			Capsule(center, radius, height, direction, out p, out q, out r);
			return Math.Max(0f, Physics.SegmentDistance(point, p, q) - r);
		}
	}

	/// <summary>
	/// Overlap tests never find it either, since its Distance stays the base's float.MaxValue;
	/// Unity tests the mesh.
	/// </summary>
	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
	}

	public class Rigidbody : Component
	{
		private float m_Mass = 1f;
		private bool m_UseGravity = true;

		public Vector3 velocity { get; set; }
		public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
		public bool isKinematic { get; set; }

		public Vector3 position
		{
			get { return transform != null ? transform.position : Vector3.zero; }
			set { if (transform != null) transform.position = value; }
		}

		public Quaternion rotation
		{
			get { return transform != null ? transform.rotation : Quaternion.identity; }
			set { if (transform != null) transform.rotation = value; }
		}

	}

	public class Collision
	{
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
		public Collider collider { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
	}

	[Flags]
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		CollidedSides = 1,
		Above = 2,
		CollidedAbove = 2,
		Below = 4,
		CollidedBelow = 4
	}

	public class ControllerColliderHit
	{
		public CharacterController controller { get; set; }
		public Collider collider { get; set; }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public Vector3 moveDirection { get; set; }
	}

	public class CharacterController : Collider
	{
		private float m_Radius = 0.5f;
		private float m_Height = 2f;
		private float m_SlopeLimit = 45f;
		private float m_StepOffset = 0.3f;
		private float m_SkinWidth = 0.08f;
		private readonly List<Collider> m_Triggers = new List<Collider>();

		public Vector3 center { get; set; }
		public float radius { get { return m_Radius; } set { m_Radius = value; } }
		public float height { get { return m_Height; } set { m_Height = value; } }
		/// <summary>
		/// Kept but never read: Move neither climbs steps nor checks slopes as Unity's controller
		/// does.
		/// </summary>
		public float stepOffset { get { return m_StepOffset; } set { m_StepOffset = value; } }

		// A move down stops on the first enabled collider under the capsule that is not a trigger (the floor), the capsule
		// resting its skin width above it as Unity's (PhysX's contact offset): then the controller is grounded; nothing
		// else blocks it, and the object's scripts hear OnControllerColliderHit of the floor. Its velocity is the last
		// move over its time.
		public bool isGrounded { get { return (collisionFlags & CollisionFlags.Below) != 0; } }
		public CollisionFlags collisionFlags { get; private set; }
		public Vector3 velocity { get; private set; }

		public CollisionFlags Move(Vector3 motion)
		{
			collisionFlags = CollisionFlags.None;
			RaycastHit floor = default(RaycastHit);
			Vector3 direction = motion.normalized;
			if (transform != null && motion.y < 0f)
				foreach (RaycastHit hit in Physics.RaycastAll(transform.position + center - new Vector3(0f, height / 2f - radius, 0f), Vector3.down, radius + m_SkinWidth - motion.y))
					if (!hit.collider.isTrigger)
					{
						floor = hit;
						break;
					}
			if (floor.collider != null)
			{
				motion.y = floor.point.y + m_SkinWidth - (transform.position.y + center.y - height / 2f);
				collisionFlags = CollisionFlags.Below;
			}
			if (transform != null)
				transform.position = transform.position + motion;
			if (collisionFlags == CollisionFlags.Below)
				gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { controller = this, collider = floor.collider, point = floor.point, normal = floor.normal, moveDirection = direction }, SendMessageOptions.DontRequireReceiver);
			float dt = Time.deltaTime;
			velocity = dt > 0f ? motion / dt : Vector3.zero;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				// A trigger counts as entered when its surface is within radius of the
				// controller's centre point, not when it overlaps the whole capsule as in Unity,
				// and only the trigger's object is told, while Unity tells both objects.
				bool inside = c.isTrigger && c.enabled && c.gameObject.activeInHierarchy && transform != null && c.Distance(transform.position + center) <= radius;
				if (inside != m_Triggers.Contains(c))
				{
					if (inside)
						m_Triggers.Add(c);
					else
						m_Triggers.Remove(c);
					c.gameObject.SendMessage(inside ? "OnTriggerEnter" : "OnTriggerExit", this, SendMessageOptions.DontRequireReceiver);
				}
			}
			return collisionFlags;
		}

		internal override bool Enter(Vector3 o, Vector3 d, float grow, out float t, out Vector3 normal)
		{
			Vector3 p, q;
			float r;
			Capsule(center, radius, height, 1, out p, out q, out r);
			return Physics.RayCapsule(o, d, p, q, r + grow, out t, out normal);
		}

		internal override float Distance(Vector3 point)
		{
			Vector3 p, q;
			float r;
			Capsule(center, radius, height, 1, out p, out q, out r);
			return Math.Max(0f, Physics.SegmentDistance(point, p, q) - r);
		}

		public bool SimpleMove(Vector3 speed)
		{
			// Drops the y speed and adds no gravity, so motion.y is never below zero, no floor is
			// sought and this returns false; Unity's SimpleMove applies gravity, which can ground
			// the controller.
			Move(new Vector3(speed.x, 0f, speed.z) * Time.deltaTime);
			return isGrounded;
		}
	}
}
