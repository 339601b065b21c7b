// Stand-in for the Unity engine: immediate-mode GUI (GUI, GUILayout, styles, skins, events). Nothing is drawn and
// no button is ever pressed; value controls return the value passed in.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Controls report no input and lay nothing out; what is kept is content, style and skin data,
	/// a static colour, enabled flag and lazily made skin, and a static clipboard string that
	/// TextEditor.Copy fills.
	/// </summary>
	public class GUIContent
	{
		public GUIContent()
			: this(string.Empty)
		{
		}

		public GUIContent(string text)
		{
			this.text = text;
		}

		public GUIContent(string text, Texture image)
		{
			this.text = text;
			this.image = image;
		}

		public string text { get; set; }
		public Texture image { get; set; }

		public static GUIContent none { get { return new GUIContent(string.Empty); } }
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
		public Texture2D background { get; set; }
	}

	public class GUIStyle
	{
		private GUIStyleState m_Normal = new GUIStyleState();

		public GUIStyle()
		{
		}

		/// <summary>
		/// Copies only font size, font style, font, alignment and the normal state's text colour
		/// and background, not the name; Unity's copy constructor takes every setting of the style.
		/// </summary>
		public GUIStyle(GUIStyle other)
		{
			if (other != null)
			{
				fontSize = other.fontSize;
				fontStyle = other.fontStyle;
				font = other.font;
				alignment = other.alignment;
				m_Normal.textColor = other.m_Normal.textColor;
				m_Normal.background = other.m_Normal.background;
			}
		}

		public string name { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public Font font { get; set; }
		public TextAnchor alignment { get; set; }
		public GUIStyleState normal { get { return m_Normal; } set { m_Normal = value; } }

		public static GUIStyle none { get { return new GUIStyle(); } }

		public Vector2 CalcSize(GUIContent content)
		{
			int size = fontSize > 0 ? fontSize : 13;
			string text = content != null && content.text != null ? content.text : string.Empty;
			return new Vector2(text.Length * size * 0.6f, size * 1.2f);
		}
	}

	public sealed class GUISkin : ScriptableObject
	{
		private GUIStyle m_Label = new GUIStyle();
		private GUIStyle m_Button = new GUIStyle();
		private GUIStyle m_Box = new GUIStyle();

		public Font font { get; set; }
		public GUIStyle label { get { return m_Label; } set { m_Label = value; } }
		public GUIStyle button { get { return m_Button; } set { m_Button = value; } }
		public GUIStyle box { get { return m_Box; } set { m_Box = value; } }
	}

	public sealed class GUILayoutOption
	{
		internal GUILayoutOption(string kind, float value)
		{
			Kind = kind;
			Value = value;
		}

		internal string Kind { get; private set; }
		internal float Value { get; private set; }
	}

	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8
	}

	public enum ScaleMode
	{
		StretchToFill = 0,
		ScaleAndCrop = 1,
		ScaleToFit = 2
	}

	public enum EventType
	{
		MouseDown = 0,
		MouseUp = 1,
		MouseMove = 2,
		MouseDrag = 3,
		KeyDown = 4,
		KeyUp = 5,
		ScrollWheel = 6,
		Repaint = 7,
		Layout = 8,
		Ignore = 11,
		Used = 12
	}

	public sealed class Event
	{
		public EventType type { get; set; }
		public Vector2 mousePosition { get; set; }
		public char character { get; set; }

		// OnGUI is not called by the frame loop, so there is no current event.
		public static Event current { get; set; }

		public void Use() { type = EventType.Used; }
	}

	public class TextEditor
	{
		private GUIContent m_Content = new GUIContent();

		public GUIContent content { get { return m_Content; } set { m_Content = value ?? new GUIContent(); } }
		public string text { get { return m_Content.text; } set { m_Content.text = value; } }

		// The last text copied; there is no system clipboard here.
		internal static string Clipboard { get; private set; }

		public void OnFocus() { }
		/// <summary>
		/// Copies the whole text, where Unity copies only the selected part.
		/// </summary>
		public void Copy() { Clipboard = text; }
	}

	public class GUI
	{
		public delegate void WindowFunction(int id);

		private static Color s_Color = Color.white;
		private static bool s_Enabled = true;
		private static GUISkin s_Skin;

		public static Color color { get { return s_Color; } set { s_Color = value; } }
		public static bool enabled { get { return s_Enabled; } set { s_Enabled = value; } }

		public static GUISkin skin
		{
			get
			{
				if (s_Skin == null)
					s_Skin = ScriptableObject.CreateInstance<GUISkin>();
				return s_Skin;
			}
			set { s_Skin = value; }
		}

		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void Label(Rect position, GUIContent content) { }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { }
		public static void Box(Rect position, string text) { }
		public static void Box(Rect position, string text, GUIStyle style) { }
		public static bool Button(Rect position, string text) { return false; }
		public static bool Button(Rect position, string text, GUIStyle style) { return false; }
		public static bool Button(Rect position, Texture image) { return false; }
		public static string TextField(Rect position, string text) { return text; }
		public static bool Toggle(Rect position, bool value, string text) { return value; }
		public static void DrawTexture(Rect position, Texture image) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
		public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue) { return value; }
		/// <summary>
		/// Never calls func, so the window's contents never run; Unity calls it to build the
		/// window.
		/// </summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) { return clientRect; }
		public static void DragWindow() { }
		public static void DragWindow(Rect position) { }
	}

	public class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption("Width", width); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption("Height", height); }
		public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption("MinHeight", minHeight); }

		public static void Label(string text, params GUILayoutOption[] options) { }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
		public static void Label(Texture image, params GUILayoutOption[] options) { }
		public static void Box(string text, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) { return false; }
		public static bool RepeatButton(string text, params GUILayoutOption[] options) { return false; }
		public static string TextField(string text, params GUILayoutOption[] options) { return text; }
		public static string TextArea(string text, params GUILayoutOption[] options) { return text; }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }
		public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options) { return selected; }
		public static int SelectionGrid(int selected, GUIContent[] content, int xCount, params GUILayoutOption[] options) { return selected; }
		public static void Space(float pixels) { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
		public static void EndScrollView() { }
	}
}
