// Stand-in for the Unity engine: Camera (a plain perspective/orthographic projection over the Screen size), GUILayer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Maps points between world, viewport and screen with a plain perspective or orthographic
	/// frustum sized by Screen and the camera rect; nothing is rendered. Each camera adds itself to
	/// a shared list when constructed, and allCameras drops destroyed ones and keeps only enabled
	/// cameras on active objects, which main then searches.
	/// </summary>
	public enum CameraClearFlags
	{
		Skybox = 1,
		Color = 2,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

	public class Camera : Behaviour
	{
		private static readonly List<Camera> s_All = new List<Camera>();

		private float m_FieldOfView = 60f;
		private float m_Near = 0.3f;
		private float m_Far = 1000f;
		private float m_OrthographicSize = 5f;
		private Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
		private int m_CullingMask = -1;
		private CameraClearFlags m_ClearFlags = CameraClearFlags.Skybox;
		private readonly float[] m_LayerCullDistances = new float[32];

		public Camera()
		{
			lock (s_All)
				s_All.Add(this);
		}

		// The enabled camera tagged MainCamera, else the first enabled camera.
		public static Camera main
		{
			// Unity gives null when no enabled camera is tagged MainCamera; this stub falls back
			// to the first enabled camera instead.
			get
			{
				Camera first = null;
				foreach (Camera c in allCameras)
				{
					if (c.gameObject != null && c.gameObject.tag == "MainCamera")
						return c;
					if (first == null)
						first = c;
				}
				return first;
			}
		}

		public static Camera current { get { return null; } }

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				lock (s_All)
				{
					s_All.RemoveAll(c => c == null);
					foreach (Camera c in s_All)
						if (c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy)
							list.Add(c);
				}
				return list.ToArray();
			}
		}


		public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
		public bool orthographic { get; set; }
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
		public float depth { get; set; }
		public int cullingMask { get { return m_CullingMask; } set { m_CullingMask = value; } }
		public CameraClearFlags clearFlags { get { return m_ClearFlags; } set { m_ClearFlags = value; } }
		public Color backgroundColor { get; set; }
		public RenderTexture targetTexture { get; set; }
		public Rect rect { get { return m_Rect; } set { m_Rect = value; } }

		// One distance a layer (0 = the far plane); like the engine, the array is copied in and out.
		public float[] layerCullDistances
		{
			get { return (float[])m_LayerCullDistances.Clone(); }
			set { Array.Copy(value, m_LayerCullDistances, Math.Min(value.Length, m_LayerCullDistances.Length)); }
		}

		public Rect pixelRect
		{
			get { return new Rect(m_Rect.x * Screen.width, m_Rect.y * Screen.height, m_Rect.width * Screen.width, m_Rect.height * Screen.height); }
		}

		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }
		public float aspect { get { float h = pixelHeight; return h > 0f ? pixelWidth / h : 1f; } }

		/// <summary>
		/// Draws nothing, unlike Unity, which renders the camera at once.
		/// </summary>
		public void Render() { }

		// View space: camera at the origin looking down +z (Unity's view space flips z; this keeps +z forward).
		private Vector3 ToView(Vector3 world)
		{
			Transform t = transform;
			if (t == null)
				return world;
			return Quaternion.Inverse(t.rotation) * (world - t.position);
		}

		private Vector3 FromView(Vector3 view)
		{
			Transform t = transform;
			if (t == null)
				return view;
			return t.rotation * view + t.position;
		}

		private float HalfHeightAt(float z)
		{
			return orthographic ? m_OrthographicSize : z * (float)Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 v = ToView(position);
			float hh = HalfHeightAt(orthographic ? 1f : v.z);
			float hw = hh * aspect;
			if (hh == 0f)
				return new Vector3(0.5f, 0.5f, v.z);
			return new Vector3(v.x / hw * 0.5f + 0.5f, v.y / hh * 0.5f + 0.5f, v.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float hh = HalfHeightAt(orthographic ? 1f : position.z);
			float hw = hh * aspect;
			return FromView(new Vector3((position.x - 0.5f) * 2f * hw, (position.y - 0.5f) * 2f * hh, position.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return ViewportToScreenPoint(WorldToViewportPoint(position));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(position));
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.width != 0f ? (position.x - r.x) / r.width : 0f, r.height != 0f ? (position.y - r.y) / r.height : 0f, position.z);
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			if (orthographic)
			{
				Vector3 o = ViewportToWorldPoint(new Vector3(position.x, position.y, m_Near));
				return new Ray(o, transform != null ? transform.rotation * Vector3.forward : Vector3.forward);
			}
			Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, m_Near));
			Vector3 origin = transform != null ? transform.position : Vector3.zero;
			return new Ray(near, near - origin);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return ViewportPointToRay(ScreenToViewportPoint(position));
		}
	}

	public class GUILayer : Behaviour
	{
	}

	public class GUIElement : Behaviour
	{
	}
}
