// Stand-in for the Unity engine: fonts and text components (Font, TextMesh, GUIText, Canvas, UnityEngine.UI.Text).
// Text components keep their text and settings; nothing is drawn.
namespace UnityEngine
{
	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldAndItalic = 3
	}

	public sealed class Font : Object
	{
		public Font()
		{
		}

		public Font(string name)
		{
			this.name = name;
		}

		public Material material { get; set; }
		public int fontSize { get { return 0; } }
		/// <summary>
		/// Always true in this stub, whereas Unity reports whether the font asset is dynamic.
		/// </summary>
		public bool dynamic { get { return true; } }

	}

	public sealed class TextMesh : Component
	{
		private Color m_Color = Color.white;
		private float m_CharacterSize = 1f;

		public string text { get; set; }
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public Color color { get { return m_Color; } set { m_Color = value; } }
	}

	public sealed class GUIText : GUIElement
	{
		private Color m_Color = Color.white;

		public string text { get; set; }
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public Color color { get { return m_Color; } set { m_Color = value; } }
	}

	public sealed class Canvas : Behaviour
	{
		private float m_ScaleFactor = 1f;

		public Camera worldCamera { get; set; }
		public int sortingOrder { get; set; }
		public float scaleFactor { get { return m_ScaleFactor; } set { m_ScaleFactor = value; } }

		public static void ForceUpdateCanvases() { }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		private Color m_Color = Color.white;
		private int m_FontSize = 14;

		public virtual string text { get; set; }
		public Font font { get; set; }
		public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
		public FontStyle fontStyle { get; set; }
		public Color color { get { return m_Color; } set { m_Color = value; } }

		// A UI element's RectTransform; the stand-in's objects carry a plain Transform.
		public Transform rectTransform { get { return transform; } }
	}
}
