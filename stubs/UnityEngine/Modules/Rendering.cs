// Stand-in for the Unity engine: renderers, materials, shaders, textures, meshes and lights. Nothing is drawn; every
// object keeps the values set on it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		private bool m_Enabled = true;
		private Material[] m_Materials = new Material[0];

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		/// <summary>
		/// Always false in this stub, while Unity reports whether any camera sees the renderer.
		/// </summary>
		public bool isVisible { get { return false; } }

		public Material material
		{
			// Unity gives each renderer its own copy of the shared material on first use of
			// material or materials; this stub keeps one set of objects, so material and
			// sharedMaterial return the same Material and both arrays hold the same instances.
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { if (m_Materials.Length > 0) m_Materials[0] = value; else m_Materials = new Material[] { value }; }
		}

		public Material sharedMaterial
		{
			get { return material; }
			set { material = value; }
		}

		public Material[] materials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; }
		}

		public Material[] sharedMaterials
		{
			get { return materials; }
			set { materials = value; }
		}

		public Bounds bounds
		{
			// Unity returns the renderer's world-space bounding box; this stub returns a box of
			// zero size at the transform's position, or at the origin when there is no transform.
			get { return new Bounds(transform != null ? transform.position : Vector3.zero, Vector3.zero); }
		}

		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; }
		public Transform rootBone { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		private Color m_Color = Color.white;

		public Sprite sprite { get; set; }
		public Color color { get { return m_Color; } set { m_Color = value; } }
	}

	public class ParticleSystemRenderer : Renderer
	{
		public float lengthScale { get; set; }
	}

	public class TrailRenderer : Renderer
	{
		public float time { get; set; }
		public float startWidth { get; set; }
		public float endWidth { get; set; }
	}

	public class LineRenderer : Renderer
	{
		private Vector3[] m_Positions = new Vector3[2];

		private Color m_StartColor;
		private Color m_EndColor;

		public void SetColors(Color start, Color end)
		{
			m_StartColor = start;
			m_EndColor = end;
		}

		public void SetPosition(int index, Vector3 position)
		{
			if (index >= 0 && index < m_Positions.Length)
				m_Positions[index] = position;
		}
	}

	public class Shader : Object
	{
		private static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();

		// The same name gives the same number for the whole run.
		public static int PropertyToID(string name)
		{
			lock (s_Ids)
			{
				int id;
				if (!s_Ids.TryGetValue(name, out id))
				{
					id = s_Ids.Count + 1;
					s_Ids[name] = id;
				}
				return id;
			}
		}

		/// <summary>
		/// Unity returns null for a shader name it cannot find; this stub always returns a new
		/// Shader carrying the given name.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Material : Object
	{
		private readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();
		private int m_RenderQueue = 2000;

		// For Resources' blank placeholders.
		internal Material()
		{
		}

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			if (source != null)
			{
				shader = source.shader;
				name = source.name;
				m_RenderQueue = source.m_RenderQueue;
				foreach (KeyValuePair<int, object> kv in source.m_Values)
					m_Values[kv.Key] = kv.Value;
			}
		}

		public Shader shader { get; set; }
		public int renderQueue { get { return m_RenderQueue; } set { m_RenderQueue = value; } }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		private T Get<T>(int id, T fallback)
		{
			object v;
			return m_Values.TryGetValue(id, out v) && v is T ? (T)v : fallback;
		}

		/// <summary>
		/// Unity answers from the shader's properties; this stub answers true only for a property
		/// that has been set on this material or copied from a source material.
		/// </summary>
		public bool HasProperty(string propertyName) { return m_Values.ContainsKey(Shader.PropertyToID(propertyName)); }

		public void SetColor(string propertyName, Color color) { SetColor(Shader.PropertyToID(propertyName), color); }
		public void SetColor(int nameID, Color color) { m_Values[nameID] = color; }
		public Color GetColor(string propertyName) { return GetColor(Shader.PropertyToID(propertyName)); }
		public Color GetColor(int nameID) { return Get(nameID, Color.white); }
		public void SetFloat(string propertyName, float value) { SetFloat(Shader.PropertyToID(propertyName), value); }
		public void SetFloat(int nameID, float value) { m_Values[nameID] = value; }
		public float GetFloat(string propertyName) { return GetFloat(Shader.PropertyToID(propertyName)); }
		public float GetFloat(int nameID) { return Get(nameID, 0f); }
		public void SetInt(string propertyName, int value) { SetFloat(propertyName, value); }
		public void SetInt(int nameID, int value) { SetFloat(nameID, value); }
		public void SetTexture(string propertyName, Texture texture) { SetTexture(Shader.PropertyToID(propertyName), texture); }
		public void SetTexture(int nameID, Texture texture) { m_Values[nameID] = texture; }
		public Texture GetTexture(string propertyName) { return GetTexture(Shader.PropertyToID(propertyName)); }
		public Texture GetTexture(int nameID) { return Get<Texture>(nameID, null); }
		public void SetVector(string propertyName, Vector4 vector) { SetVector(Shader.PropertyToID(propertyName), vector); }
		public void SetVector(int nameID, Vector4 vector) { m_Values[nameID] = vector; }
		public Vector4 GetVector(string propertyName) { return GetVector(Shader.PropertyToID(propertyName)); }
		public Vector4 GetVector(int nameID) { return Get(nameID, Vector4.zero); }

		// Nothing is drawn: no pass to activate.
		public bool SetPass(int pass) { return false; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB4444 = 2,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5,
		RGB565 = 7,
		DXT1 = 10,
		DXT5 = 12,
		RGBA4444 = 13,
		BGRA32 = 14,
		PVRTC_RGB2 = 30,
		PVRTC_RGBA2 = 31,
		PVRTC_RGB4 = 32,
		PVRTC_RGBA4 = 33,
		ETC_RGB4 = 34,
		ATC_RGB4 = 35,
		ATC_RGBA8 = 36,
		ETC2_RGBA8 = 47
	}

	public class Texture2D : Texture
	{
		private Color[] m_Pixels = new Color[0];

		// For Resources' blank placeholders.
		internal Texture2D()
		{
		}

		public Texture2D(int width, int height)
			: this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
			m_Pixels = new Color[Math.Max(0, width * height)];
		}

		public TextureFormat format { get; private set; }

		public Color GetPixel(int x, int y)
		{
			if (m_Pixels.Length == 0)
				return Color.clear;
			x = Mathf.Clamp(x, 0, width - 1);
			y = Mathf.Clamp(y, 0, height - 1);
			return m_Pixels[y * width + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && x < width && y >= 0 && y < height)
				m_Pixels[y * width + x] = color;
		}


		public void SetPixels(Color[] colors)
		{
			Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length));
		}

		public void Apply() { }
		public void Apply(bool updateMipmaps) { }

		public bool LoadImage(byte[] data)
		{
			// No image decoder here: the texture keeps its size.
			return data != null && data.Length > 0;
		}

		/// <summary>
		/// These return an empty array in this stub, unlike Unity, which returns the encoded image
		/// bytes.
		/// </summary>
		public byte[] EncodeToPNG() { return new byte[0]; }
		public byte[] EncodeToJPG() { return new byte[0]; }
		public void Compress(bool highQuality) { }

		/// <summary>
		/// Does nothing in this stub; Unity copies pixels from the active render target into the
		/// texture.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
	}

	public class RenderTexture : Texture
	{
		internal RenderTexture()
		{
		}

		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
			this.depth = depth;
		}

		public int depth { get; set; }
		public static RenderTexture active { get; set; }

		public bool Create() { return true; }
		public void Release() { }
	}

	public class Cubemap : Texture
	{
	}

	public class Sprite : Object
	{
		public Rect rect { get; set; }
		public Texture2D texture { get; set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			return s;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; }
		public int[] triangles { get; set; }
		public Bounds bounds { get; set; }
		/// <summary>
		/// Always one in this stub, and CombineMeshes ignores mergeSubMeshes and each instance's
		/// subMeshIndex, merging everything into one triangle list, whereas Unity can keep
		/// submeshes apart.
		/// </summary>
		public int subMeshCount { get { return 1; } }

		public void Clear()
		{
			vertices = new Vector3[0];
			triangles = new int[0];
		}

		public void RecalculateBounds()
		{
			Vector3[] v = vertices;
			if (v == null || v.Length == 0)
			{
				bounds = new Bounds();
				return;
			}
			Bounds b = new Bounds(v[0], Vector3.zero);
			for (int i = 1; i < v.Length; i++)
				b.Encapsulate(v[i]);
			bounds = b;
		}

		public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true, true); }
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { CombineMeshes(combine, mergeSubMeshes, true); }

		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			List<Vector3> verts = new List<Vector3>();
			List<int> tris = new List<int>();
			foreach (CombineInstance ci in combine)
			{
				if (ci.mesh == null || ci.mesh.vertices == null)
					continue;
				int start = verts.Count;
				foreach (Vector3 p in ci.mesh.vertices)
					verts.Add(useMatrices ? ci.transform.MultiplyPoint3x4(p) : p);
				if (ci.mesh.triangles != null)
					foreach (int t in ci.mesh.triangles)
						tris.Add(start + t);
			}
			vertices = verts.ToArray();
			triangles = tris.ToArray();
			RecalculateBounds();
		}
	}

	public struct CombineInstance
	{
		public Mesh mesh { get; set; }
		public int subMeshIndex { get; set; }
		public Matrix4x4 transform { get; set; }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public enum BlendWeights
	{
		OneBone = 1,
		TwoBones = 2,
		FourBones = 4
	}

	public enum AnisotropicFiltering
	{
		Disable = 0,
		Enable = 1,
		ForceEnable = 2
	}

	public enum QualityLevel
	{
		Fastest = 0,
		Fast = 1,
		Simple = 2,
		Good = 3,
		Beautiful = 4,
		Fantastic = 5
	}

	public sealed class QualitySettings
	{
		private static readonly string[] s_Names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		private static int s_Level = 3;

		public static string[] names { get { return (string[])s_Names.Clone(); } }
		public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_Level = Mathf.Clamp(index, 0, s_Names.Length - 1); }

		public static QualityLevel currentLevel
		{
			get { return (QualityLevel)s_Level; }
			set { s_Level = (int)value; }
		}

		public static BlendWeights blendWeights { get; set; }
		public static AnisotropicFiltering anisotropicFiltering { get; set; }
	}

	public class Light : Behaviour
	{
		private Color m_Color = Color.white;
		private float m_Intensity = 1f;

		public Color color { get { return m_Color; } set { m_Color = value; } }
		public float intensity { get { return m_Intensity; } set { m_Intensity = value; } }
	}

	public sealed class GL
	{
		public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Vertex3(float x, float y, float z) { }
		public static void Color(Color c) { }
		public const int LINES = 1;
		public const int TRIANGLES = 4;
		public const int QUADS = 7;
	}

	public sealed class Gizmos
	{
		public static Color color { get; set; }
		public static Matrix4x4 matrix { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawRay(Vector3 from, Vector3 direction) { }
	}
}
