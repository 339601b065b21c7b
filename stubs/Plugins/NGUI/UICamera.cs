// Replaces NGUI: UICamera, which sends touch and mouse events to the objects under them; here events are raised by call.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ControlScheme
	{
		Mouse,
		Touch,
		Controller,
	}

	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 lastPos;
		public Vector2 delta;
		public GameObject current;
		public GameObject pressed;
		public float clickTime = 0f;
	}

	static public List<UICamera> list = new List<UICamera>();
	static public ControlScheme currentScheme = ControlScheme.Mouse;
	static public int currentTouchID = -1;
	static public MouseOrTouch currentTouch = null;
	static public UICamera current = null;
	static public Camera currentCamera = null;
	static public RaycastHit lastHit;
	static public GameObject _MHover;

	static GameObject mHover;
	static GameObject mSelected;
	static Dictionary<int, MouseOrTouch> mTouches = new Dictionary<int, MouseOrTouch>();

	static public GameObject hoveredObject
	{
		get { return _MHover != null ? _MHover : mHover; }
		set { mHover = value; }
	}

	static public GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			if (mSelected != null) Notify(mSelected, "OnSelect", false);
			mSelected = value;
			if (mSelected != null) Notify(mSelected, "OnSelect", true);
		}
	}

	static public int touchCount
	{
		get
		{
			int count = 0;
			foreach (MouseOrTouch t in mTouches.Values)
				if (t.pressed != null) ++count;
			return count;
		}
	}

	static public Camera mainCamera
	{
		get
		{
			UICamera cam = eventHandler;
			return cam != null ? cam.GetComponent<Camera>() : null;
		}
	}

	static public UICamera eventHandler
	{
		get
		{
			for (int i = 0; i < list.Count; ++i)
			{
				UICamera cam = list[i];
				if (cam != null && cam.enabled && cam.gameObject.activeInHierarchy) return cam;
			}
			return null;
		}
	}

	void Awake()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	void OnDestroy()
	{
		list.Remove(this);
	}

	// NGUI casts each touch from its cameras; the camera tried stays currentCamera.
	void Update()
	{
		if (Input.touchCount > 0 || Input.GetMouseButton(0)) currentCamera = GetComponent<Camera>();
	}

	static public MouseOrTouch GetTouch(int id)
	{
		MouseOrTouch touch;
		if (!mTouches.TryGetValue(id, out touch))
		{
			touch = new MouseOrTouch();
			mTouches.Add(id, touch);
		}
		return touch;
	}

	static public void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		if (funcName == "OnClick" && !GuideAllows(go, funcName, obj)) return;
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// The game's NGUI lets a tap through only where the game's guide allows it: the delegate
	/// CheckGuideTypeDelegate.OnCheckGuideType of the game's assembly, where one is set.
	/// </summary>
	static bool GuideAllows(GameObject go, string funcName, object obj)
	{
		System.Type type = System.Type.GetType("CheckGuideTypeDelegate, Assembly-CSharp");
		System.Delegate check = type != null ? type.GetField("OnCheckGuideType").GetValue(null) as System.Delegate : null;
		return check == null || (bool)check.DynamicInvoke(go, funcName, obj);
	}

	/// <summary>
	/// No geometry is rendered, so no ray hits a widget.
	/// </summary>
	static public bool Raycast(Vector3 inPos)
	{
		lastHit = new RaycastHit();
		mHover = null;
		return false;
	}

	static public bool UICameraRaycast(Vector3 inPos, UICamera cam)
	{
		return Raycast(inPos);
	}

	/// <summary>
	/// Presses and releases the object as a player's touch would: OnPress true, OnPress false, then OnClick. A touch
	/// does not reach an object whose collider is disabled.
	/// </summary>
	static public void Click(GameObject go)
	{
		if (Press(go, true)) Press(go, false);
	}

	/// <summary>
	/// A touch put down on the object (OnPress true) or lifted from it (OnPress false, then OnClick), as a finger's
	/// press and release, on frames of their own; false where the object's collider is disabled.
	/// </summary>
	static public bool Press(GameObject go, bool pressed)
	{
		if (go == null) return false;
		Collider collider = go.GetComponent<Collider>();
		if (collider != null && !collider.enabled) return false;
		MouseOrTouch touch = GetTouch(-1);
		touch.current = go;
		touch.pressed = pressed ? go : null;
		touch.delta = Vector2.zero;
		currentTouchID = -1;
		currentTouch = touch;
		if (current == null) current = eventHandler;
		currentCamera = current != null ? current.GetComponent<Camera>() : null;
		mHover = go;
		Notify(go, "OnPress", pressed);
		if (!pressed) Notify(go, "OnClick", null);
		currentTouch = null;
		currentTouchID = -100;
		return true;
	}
}
