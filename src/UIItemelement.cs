/*
 * Holds one tab or list entry: its label, optional texture and logo, plus an integer Index and
 * string Param and Desc that callers set and later read back in click handlers.
 */
using UnityEngine;

public class UIItemelement : MonoBehaviour
{
    public UILabel lab;
    public UILabel highlab;

    public UITexture texture;
	public UISprite logo;

    private int _Index;
    private string _param;
    private string _desc;

    public string Desc
    {
        get
        {
            return _desc;
        }
    }

    public int Index
    {
        get { return _Index; }
    }

    public string Param
    {
        get
        {
            return _param;
        }
    }


    /// <summary>
    /// A null string leaves lab unchanged but still writes null into highlab; the click handler is
    /// assigned, replacing any earlier one.
    /// </summary>
    public void InitShow(string lab, UIEventListener.VoidDelegate onClick)
    {
        if (lab != null)
        {
            this.lab.text = lab;
        }
        if (highlab != null)
        {
            highlab.text = lab;
        }
        UIEventListener.Get(gameObject).onClick = onClick;
    }

    public void InitData(int Index, string param)
    {
        this._Index = Index;
        this._param = param;
    }

    public void InitPicMaterial(string TextureName)
    {
        if (texture != null)
        {
            // Loads through AssetCache as a MATERIAL asset and casts the result to Texture.
            this.texture.mainTexture = (Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, TextureName);
        }
    }

	/// <summary>
	/// The atlas is chosen from the sprite name, then the logo is shown and resized to its sprite's
	/// pixel size.
	/// </summary>
	public void InitSuitlogo(string name)
	{
		if ( logo != null )
		{
			logo.spriteName = name;
			logo.atlas = UITools.UpdateAtlas(name);
			logo.gameObject.SetActive(true);

			logo.MakePixelPerfect();
		}
	}

    public void SetDesc(string desc)
    {
        _desc = desc;
    }
}
