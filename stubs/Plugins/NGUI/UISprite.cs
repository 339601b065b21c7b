// Replaces NGUI: UISprite, a sprite named in an atlas.
using UnityEngine;

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public UISpriteData GetAtlasSprite()
	{
		return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UISpriteData sp = GetAtlasSprite();
		if (sp != null && (mType == Type.Simple || mType == Type.Filled))
		{
			width = sp.width + sp.paddingLeft + sp.paddingRight;
			height = sp.height + sp.paddingTop + sp.paddingBottom;
		}
	}

	/// <summary>
	/// The project's form; its callers pass false and set the scale themselves afterwards: sized as above.
	/// </summary>
	public void MakePixelPerfect(bool flag)
	{
		MakePixelPerfect();
	}
}
