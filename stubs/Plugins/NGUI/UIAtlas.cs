// Replaces NGUI: UIAtlas and UISpriteData; no texture is packed, an atlas keeps the sprites asked of it by name.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	List<UISpriteData> mSprites = new List<UISpriteData>();

	internal UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0; i < mSprites.Count; ++i)
			if (mSprites[i].name == name) return mSprites[i];
		UISpriteData sp = new UISpriteData();
		sp.name = name;
		mSprites.Add(sp);
		return sp;
	}
}

public class UISpriteData
{
	public string name = "Sprite";
	public int width = 0;
	public int height = 0;
	public int borderLeft = 0;
	public int borderRight = 0;
	public int borderTop = 0;
	public int borderBottom = 0;
	public int paddingLeft = 0;
	public int paddingRight = 0;
	public int paddingTop = 0;
	public int paddingBottom = 0;

	public bool hasPadding { get { return paddingLeft != 0 || paddingRight != 0 || paddingTop != 0 || paddingBottom != 0; } }
}
