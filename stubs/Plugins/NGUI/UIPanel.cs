// Replaces NGUI: UIPanel, which holds widgets and clips them; here it keeps its depth, alpha and clip region.
using UnityEngine;

public class UIPanel : UIRect
{
	public enum RenderQueue
	{
		Automatic,
		StartAt,
		Explicit,
	}

	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;
	public int sortingOrder = 0;

	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;
	[SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set { mClipping = value; }
	}

	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}

	public Vector2 clipSoftness
	{
		get { return mClipSoftness; }
		set { mClipSoftness = value; }
	}

	public float width { get { return GetViewSize().x; } }

	public float height { get { return GetViewSize().y; } }

	public Vector2 GetViewSize()
	{
		if (mClipping != UIDrawCall.Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
		return GetWindowSize();
	}

	public Vector2 GetWindowSize()
	{
		UIRoot rt = NGUITools.FindInParents<UIRoot>(gameObject);
		if (rt != null)
		{
			float h = rt.activeHeight;
			return new Vector2(h * Screen.width / Mathf.Max(1, Screen.height), h);
		}
		return new Vector2(Screen.width, Screen.height);
	}

	public void SetRect(float x, float y, float width, float height)
	{
		mClipRange = new Vector4(x, y, width, height);
	}

	public bool IsVisible(UIWidget w)
	{
		// NGUI checks the widget's corners against the clip region; this stub only reads the
		// widget's own flag.
		return w != null && w.isVisible;
	}

	/// <summary>
	/// Empty in this stub, whereas NGUI rebuilds the panel's draw calls.
	/// </summary>
	public void Refresh() { }

	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		Vector2 size = GetViewSize();
		float cx = mClipRange.x + mClipOffset.x;
		float cy = mClipRange.y + mClipOffset.y;
		Vector2 vmin = new Vector2(cx - size.x * 0.5f + mClipSoftness.x, cy - size.y * 0.5f + mClipSoftness.y);
		Vector2 vmax = new Vector2(cx + size.x * 0.5f - mClipSoftness.x, cy + size.y * 0.5f - mClipSoftness.y);
		return new Vector3(ConstrainAxis(min.x, max.x, vmin.x, vmax.x), ConstrainAxis(min.y, max.y, vmin.y, vmax.y), 0f);
	}

	static float ConstrainAxis(float min, float max, float vmin, float vmax)
	{
		if (max - min > vmax - vmin) return vmax - max > 0f ? vmax - max : (vmin - min < 0f ? vmin - min : 0f);
		if (min < vmin) return vmin - min;
		if (max > vmax) return vmax - max;
		return 0f;
	}

	public bool ConstrainTargetToBounds(Transform target, ref Bounds targetBounds, bool immediate)
	{
		Vector3 offset = CalculateConstrainOffset(targetBounds.min, targetBounds.max);
		if (offset.sqrMagnitude > 0f)
		{
			// The target always moves at once here, whatever immediate says, whereas NGUI with
			// immediate false springs it there through SpringPosition.
			target.localPosition += offset;
			targetBounds.center += offset;
			return true;
		}
		return false;
	}
}
