// Stand-in for the Unity engine: Input, with no keys or touches unless a caller (a test, the start) feeds them. A finger
// put down and lifted goes through its phases frame by frame, the mouse's first button following the first finger, as
// Unity simulates the mouse from touches.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId { get; set; }

		public Vector2 position { get; set; }

		public Vector2 deltaPosition { get; set; }

		public float deltaTime { get; set; }

		public int tapCount { get; set; }

		public TouchPhase phase { get; set; }
	}

	public sealed class Input
	{
		static Touch[] s_Touches = new Touch[0];
		static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		static readonly HashSet<string> s_Buttons = new HashSet<string>();
		static readonly HashSet<string> s_ButtonsDown = new HashSet<string>();
		static readonly HashSet<string> s_ButtonsUp = new HashSet<string>();
		static readonly bool[] s_Mouse = new bool[3];
		static readonly bool[] s_MouseDown = new bool[3];
		static readonly bool[] s_MouseUp = new bool[3];

		// feed API (tests and the start)

		public static void SetTouches(params Touch[] touches)
		{
			s_Touches = touches ?? new Touch[0];
		}

		// A finger put down (Began), or moved (Moved, else Stationary) where it is down.
		public static void PutFinger(int fingerId, Vector2 position)
		{
			int i = Array.FindIndex(s_Touches, t => t.fingerId == fingerId && t.phase != TouchPhase.Ended);
			Touch touch = new Touch { fingerId = fingerId, position = position, tapCount = 1, phase = TouchPhase.Began };
			if (i >= 0)
			{
				touch.deltaPosition = position - s_Touches[i].position;
				touch.phase = s_Touches[i].phase == TouchPhase.Began ? TouchPhase.Began : touch.deltaPosition == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved;
				s_Touches[i] = touch;
			}
			else
			{
				Array.Resize(ref s_Touches, s_Touches.Length + 1);
				s_Touches[s_Touches.Length - 1] = touch;
			}
			if (s_Touches[0].fingerId == fingerId)
				mousePosition = position;
			SetMouseButton(0, true);
		}

		// The finger lifted: Ended for this frame, gone after it.
		public static void LiftFinger(int fingerId)
		{
			int i = Array.FindIndex(s_Touches, t => t.fingerId == fingerId && t.phase != TouchPhase.Ended);
			if (i < 0)
				return;
			s_Touches[i].phase = TouchPhase.Ended;
			s_Touches[i].deltaPosition = Vector2.zero;
			if (Array.TrueForAll(s_Touches, t => t.phase == TouchPhase.Ended))
				SetMouseButton(0, false);
		}

		public static void SetKey(KeyCode key, bool down)
		{
			if (down && s_Keys.Add(key))
				s_KeysDown.Add(key);
			else if (!down && s_Keys.Remove(key))
				s_KeysUp.Add(key);
		}

		public static void SetAxis(string axisName, float value)
		{
			s_Axes[axisName] = value;
		}

		public static void SetButton(string buttonName, bool down)
		{
			if (down && s_Buttons.Add(buttonName))
				s_ButtonsDown.Add(buttonName);
			else if (!down && s_Buttons.Remove(buttonName))
				s_ButtonsUp.Add(buttonName);
		}

		public static void SetMouseButton(int button, bool down)
		{
			if (s_Mouse[button] == down)
				return;
			s_Mouse[button] = down;
			if (down)
				s_MouseDown[button] = true;
			else
				s_MouseUp[button] = true;
		}

		// Clears the "this frame" flags (down/up); EngineHost calls it after each frame.
		internal static void EndFrame()
		{
			s_KeysDown.Clear();
			s_KeysUp.Clear();
			s_ButtonsDown.Clear();
			s_ButtonsUp.Clear();
			Array.Clear(s_MouseDown, 0, 3);
			Array.Clear(s_MouseUp, 0, 3);
			s_Touches = Array.FindAll(s_Touches, t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled);
			for (int i = 0; i < s_Touches.Length; i++)
			{
				s_Touches[i].phase = TouchPhase.Stationary;
				s_Touches[i].deltaPosition = Vector2.zero;
			}
		}

		internal static void Reset()
		{
			EndFrame();
			s_Keys.Clear();
			s_Buttons.Clear();
			s_Axes.Clear();
			Array.Clear(s_Mouse, 0, 3);
			s_Touches = new Touch[0];
			mousePosition = Vector3.zero;
			inputString = "";
		}

		// Unity API

		public static Vector3 mousePosition { get; set; }

		/// <summary>
		/// Kept until set again or Reset, since EndFrame leaves it alone; Unity's read-only
		/// inputString holds only the characters typed this frame.
		/// </summary>
		public static string inputString { get; set; } = "";

		public static int touchCount
		{
			get { return s_Touches.Length; }
		}

		public static Touch[] touches
		{
			get { return (Touch[])s_Touches.Clone(); }
		}

		public static Touch GetTouch(int index)
		{
			return s_Touches[index];
		}

		public static bool GetKey(KeyCode key)
		{
			return s_Keys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return s_KeysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return s_KeysUp.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return button >= 0 && button < 3 && s_Mouse[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button >= 0 && button < 3 && s_MouseDown[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button >= 0 && button < 3 && s_MouseUp[button];
		}

		/// <summary>
		/// A button name never set gives false here; Unity throws for a button not set up in the
		/// input settings.
		/// </summary>
		public static bool GetButton(string buttonName)
		{
			return s_Buttons.Contains(buttonName);
		}

		public static bool GetButtonDown(string buttonName)
		{
			return s_ButtonsDown.Contains(buttonName);
		}

		public static bool GetButtonUp(string buttonName)
		{
			return s_ButtonsUp.Contains(buttonName);
		}

		/// <summary>
		/// An axis never set gives 0 here, where Unity throws an ArgumentException for an axis not
		/// set up in the input settings.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float v;
			return s_Axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		/// <summary>
		/// Gives the same stored value as GetAxis here; in Unity, GetAxis is smoothed and
		/// GetAxisRaw is not.
		/// </summary>
		public static float GetAxisRaw(string axisName)
		{
			return GetAxis(axisName);
		}
	}
}
