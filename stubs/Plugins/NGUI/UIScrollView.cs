// Replaces NGUI: UIScrollView, UIDragScrollView, UIWrapContent, UICenterOnChild, SpringPanel and SpringPosition; content moves inside its panel's clip region.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public Movement movement = Movement.Horizontal;
	public bool restrictWithinPanel = true;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public UIProgressBar verticalScrollBar;
	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	public OnDragNotification onStoppedMoving;
	/// <summary>
	/// The last drag movement; zero once the press is released.
	/// </summary>
	public Vector3 currentMomentum = Vector3.zero;

	UIPanel mPanel;
	bool mPressed = false;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	public bool canMoveHorizontally
	{
		get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || movement == Movement.Custom; }
	}

	public bool canMoveVertically
	{
		get { return movement == Movement.Vertical || movement == Movement.Unrestricted || movement == Movement.Custom; }
	}

	/// <summary>
	/// Bounds of the widgets below the panel, in the panel's space.
	/// </summary>
	public Bounds bounds
	{
		get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
	}

	void GetView(out Vector2 center, out Vector2 size)
	{
		UIPanel p = panel;
		if (p == null)
		{
			center = Vector2.zero;
			size = Vector2.zero;
			return;
		}
		Vector4 clip = p.baseClipRegion;
		Vector2 soft = p.clipSoftness;
		center = new Vector2(clip.x + p.clipOffset.x, clip.y + p.clipOffset.y);
		size = new Vector2(clip.z - soft.x * 2f, clip.w - soft.y * 2f);
	}

	public Vector3 GetRestraintPanel(bool horizontal, bool vertical)
	{
		if (panel == null) return Vector3.zero;
		Bounds b = bounds;
		Vector3 constraint = panel.CalculateConstrainOffset(b.min, b.max);
		if (!horizontal) constraint.x = 0f;
		if (!vertical) constraint.y = 0f;
		return constraint;
	}

	public bool RestrictWithinBounds(bool instant)
	{
		Vector3 constraint = GetRestraintPanel(canMoveHorizontally, canMoveVertically);
		if (constraint.sqrMagnitude > 0.1f)
		{
			// The content always jumps at once here, whatever instant says, whereas NGUI without
			// instant springs it back through SpringPanel.
			MoveRelative(constraint);
			return true;
		}
		return false;
	}

	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null)
		{
			Vector2 co = p.clipOffset;
			co.x -= relative.x;
			co.y -= relative.y;
			p.clipOffset = co;
		}
		UpdateScrollbars(false);
	}

	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		if (panel == null) return;
		Bounds b = bounds;
		Vector2 center, size;
		GetView(out center, out size);
		Vector3 move = Vector3.zero;
		if (canMoveHorizontally && b.size.x > size.x)
		{
			float left = Mathf.Lerp(b.min.x, b.max.x - size.x, x);
			move.x = center.x - (left + size.x * 0.5f);
		}
		if (canMoveVertically && b.size.y > size.y)
		{
			float top = Mathf.Lerp(b.max.y, b.min.y + size.y, y);
			move.y = center.y - (top - size.y * 0.5f);
		}
		MoveRelative(move);
		if (updateScrollbars) UpdateScrollbars(false);
	}

	public void ResetPosition()
	{
		int p = (int)contentPivot;
		float px = (p % 3) * 0.5f;
		float py = 1f - (p / 3) * 0.5f;
		SetDragAmount(px, 1f - py, true);
	}

	public void UpdateScrollbars()
	{
		UpdateScrollbars(true);
	}

	public void UpdateScrollbars(bool recalculateBounds)
	{
		// recalculateBounds is ignored and the bounds are measured on every call; NGUI also sets a
		// horizontal bar and the bar sizes, and this stub sets only the vertical bar's value.
		if (verticalScrollBar == null || panel == null) return;
		Bounds b = bounds;
		Vector2 center, size;
		GetView(out center, out size);
		float range = b.size.y - size.y;
		if (range <= 0f) return;
		float top = center.y + size.y * 0.5f;
		float v = (b.max.y - top) / range;
		UIProgressBar.current = verticalScrollBar;
		verticalScrollBar.value = Mathf.Clamp01(v);
		UIProgressBar.current = null;
	}

	public void Press(bool pressed)
	{
		if (mPressed == pressed) return;
		mPressed = pressed;
		if (pressed)
		{
			if (onDragStarted != null) onDragStarted();
		}
		else
		{
			// NGUI keeps the momentum after release and lets the content coast to a stop in later
			// frames; here it stops dead and is pulled back in bounds at once.
			currentMomentum = Vector3.zero;
			if (restrictWithinPanel) RestrictWithinBounds(false);
			if (onDragFinished != null) onDragFinished();
		}
	}

	public void Drag()
	{
		if (UICamera.currentTouch == null) return;
		// The touch delta in screen pixels is used as a local move unchanged, whereas NGUI
		// projects the touch onto the panel's plane, so the content there follows the finger under
		// any UIRoot scale.
		Vector2 delta = UICamera.currentTouch.delta;
		Vector3 move = new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f);
		currentMomentum = move;
		if (move.sqrMagnitude > 0f) MoveRelative(move);
	}

	public void Scroll(float delta)
	{
		if (delta == 0f) return;
		// NGUI adds the delta times scrollWheelFactor to a momentum that it spends over later
		// frames; here each unit moves the content 50 at once, so a delta of 0.1 on a vertical
		// view moves it by -5 on y in one step.
		Vector3 move = canMoveVertically ? new Vector3(0f, -delta * 50f, 0f) : new Vector3(delta * 50f, 0f, 0f);
		MoveRelative(move);
		if (restrictWithinPanel) RestrictWithinBounds(true);
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	void Start()
	{
		if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
	}

	void OnPress(bool pressed)
	{
		if (scrollView != null && enabled) scrollView.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (scrollView != null && enabled) scrollView.Drag();
	}

	void OnScroll(float delta)
	{
		if (scrollView != null && enabled) scrollView.Scroll(delta);
	}
}

public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;

	/// <summary>
	/// Lines the children up itemSize apart along the scroll view's axis.
	/// </summary>
	void Start()
	{
		// Only this one layout at start happens here, whereas NGUI also carries children from one
		// end to the other as the view scrolls, so a few items can cover a long list.
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		bool horizontal = sv == null || sv.movement == UIScrollView.Movement.Horizontal;
		Transform t = transform;
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			child.localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
		}
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public float springStrength = 8f;
	public OnCenterCallback onCenter;
	public SpringPanel.OnFinished onFinished;

	GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	public void CenterOn(Transform target)
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (target == null || sv == null || sv.panel == null) return;
		UIPanel panel = sv.panel;
		Transform panelTrans = panel.cachedTransform;
		mCenteredObject = target.gameObject;
		Vector3 cp = NGUIMath.RelativePosition(panelTrans, target);
		Vector4 clip = panel.baseClipRegion;
		Vector3 cc = new Vector3(clip.x + panel.clipOffset.x, clip.y + panel.clipOffset.y, 0f);
		Vector3 offset = cp - cc;
		if (!sv.canMoveHorizontally) offset.x = 0f;
		if (!sv.canMoveVertically) offset.y = 0f;
		offset.z = 0f;
		SpringPanel.Begin(panel.cachedGameObject, panelTrans.localPosition - offset, springStrength).onFinished = onFinished;
		if (onCenter != null) onCenter(mCenteredObject);
	}
}

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	static public SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Transform t = transform;
		Vector3 before = t.localPosition;
		Vector3 after = Vector3.Lerp(before, target, 1f - (float)System.Math.Exp(-strength * RealTime.deltaTime));
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done) after = target;
		t.localPosition = after;
		// Unlike NGUI's SpringPanel, this stub leaves the scroll view's scroll bars as they were
		// while it moves the panel.
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			Vector3 offset = after - before;
			Vector2 co = panel.clipOffset;
			co.x -= offset.x;
			co.y -= offset.y;
			panel.clipOffset = co;
		}
		if (done)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}
}

public class SpringPosition : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public bool worldSpace = false;
	public OnFinished onFinished;

	static public SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Transform t = transform;
		Vector3 now = worldSpace ? t.position : t.localPosition;
		Vector3 next = Vector3.Lerp(now, target, 1f - (float)System.Math.Exp(-strength * RealTime.deltaTime));
		bool done = (next - target).sqrMagnitude < 0.01f;
		if (done) next = target;
		if (worldSpace) t.position = next;
		else t.localPosition = next;
		if (done)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}
}

static class NGUIMath
{
	/// <summary>
	/// The position of the child's origin in the space of root, following the local positions, rotations and scales in between.
	/// </summary>
	static public Vector3 RelativePosition(Transform root, Transform child)
	{
		Vector3 p = Vector3.zero;
		for (Transform t = child; t != null && t != root; t = t.parent)
			p = t.localRotation * Vector3.Scale(p, t.localScale) + t.localPosition;
		return p;
	}

	static public Bounds CalculateRelativeWidgetBounds(Transform root, Transform content)
	{
		UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>();
		bool found = false;
		Bounds b = new Bounds(Vector3.zero, Vector3.zero);
		for (int i = 0; i < widgets.Length; ++i)
		{
			UIWidget w = widgets[i];
			if (w == null || !w.enabled || !w.gameObject.activeInHierarchy) continue;
			int p = (int)w.pivot;
			float px = (p % 3) * 0.5f;
			float py = 1f - (p / 3) * 0.5f;
			// The extents are the raw width and height around the transformed origin, so scale and
			// rotation between the widget and root move a widget but never resize it, whereas NGUI
			// transforms each widget's corners.
			Vector3 pos = RelativePosition(root, w.cachedTransform);
			Vector3 min = pos + new Vector3(-px * w.width, -py * w.height, 0f);
			Vector3 max = pos + new Vector3((1f - px) * w.width, (1f - py) * w.height, 0f);
			if (!found)
			{
				b = new Bounds(min, Vector3.zero);
				found = true;
			}
			else b.Encapsulate(min);
			b.Encapsulate(max);
		}
		return b;
	}
}
