// Replaces NGUI: UIBasicSprite, the sprite base keeping the draw type, fill amount and draw region.
using UnityEngine;

/// <summary>
/// Stores sprite draw settings; unlike NGUI's, its setters mark nothing changed for redraw.
/// </summary>
public abstract class UIBasicSprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
		Advanced,
	}

	[SerializeField] protected Type mType = Type.Simple;
	[SerializeField] protected float mFillAmount = 1f;
	[SerializeField] protected bool mInvert = false;
	[SerializeField] protected Vector4 mDrawRegion = new Vector4(0f, 0f, 1f, 1f);

	public virtual Type type
	{
		get { return mType; }
		set { mType = value; }
	}

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}

	public bool invert
	{
		get { return mInvert; }
		set { mInvert = value; }
	}

	public Vector4 drawRegion
	{
		get { return mDrawRegion; }
		set { mDrawRegion = value; }
	}
}
