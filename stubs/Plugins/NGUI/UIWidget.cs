// Replaces NGUI: UIWidget, the base of every drawn element, keeping its color, alpha, depth, size and pivot.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;
	UIDrawCall mDrawCall;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public bool isVisible
	{
		// This uses the widget's own alpha only, whereas NGUI uses the final alpha combined with
		// parents and panel, plus the panel's visibility.
		get { return enabled && gameObject.activeInHierarchy && mColor.a > 0.001f; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public virtual int width
	{
		get { return mWidth; }
		set { mWidth = value < 2 ? 2 : value; }
	}

	public virtual int height
	{
		get { return mHeight; }
		set { mHeight = value < 2 ? 2 : value; }
	}

	public Vector2 localSize { get { return new Vector2(width, height); } }

	public virtual Texture mainTexture { get; set; }

	public virtual Material material { get; set; }

	/// <summary>
	/// Nothing is drawn; the draw call only carries the render queue the widget would get from its panel.
	/// </summary>
	public UIDrawCall drawCall
	{
		get
		{
			if (mDrawCall == null) mDrawCall = new UIDrawCall();
			UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
			mDrawCall.renderQueue = (panel != null ? panel.startingRenderQueue : 3000) + mDepth;
			return mDrawCall;
		}
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}

	public void SetRect(float x, float y, float width, float height)
	{
		this.width = Mathf.RoundToInt(width);
		this.height = Mathf.RoundToInt(height);
		Vector3 pos = cachedTransform.localPosition;
		// This centers the widget in the rect whatever the pivot is, whereas NGUI offsets the
		// position by the pivot.
		cachedTransform.localPosition = new Vector3(x + width * 0.5f, y + height * 0.5f, pos.z);
	}

	public virtual void MakePixelPerfect()
	{
		Vector3 pos = cachedTransform.localPosition;
		cachedTransform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
	}

	public void ResizeCollider()
	{
		NGUITools.UpdateWidgetCollider(gameObject);
	}

	public void Invalidate(bool includeChildren) { }
}
