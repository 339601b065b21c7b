/*
 * Shows one reward item with its icon, count and quality frame from a TipsUibase entry; Init
 * stores the entry and redraws at once.
 */
using UnityEngine;

public class QualifyingRewardGoodsItem : MonoBehaviour
{
	/// <summary>
	/// 物品图片
	/// </summary>
	public UISprite IconSprite;
	/// <summary>
	/// 物品数量
	/// </summary>
	public UILabel CountLbl;
	/// <summary>
	/// 物品品质
	/// </summary>
	public UISprite QualitySprite;
    /// <summary>
    /// 物品数量位置
    /// </summary>
    public Vector3 ItemCountPosition = new Vector3(-1, -1, -1);

	private TipsUibase _data;
	public void Init (TipsUibase data)
    {
		_data = data;
        UpdateUI();
    }
    
    void UpdateUI()
    {
        if (IconSprite != null)
        {
            // When an atlas holds the sprite, the icon is drawn at half scale and the count is
            // placed at a fixed offset and formatted by ParseDataToTimes. Otherwise the icon is
            // reset to scale 1 and the count shows as "x" followed by the number.
            _spriteName = _data.uibase.spriteid;
            IconSprite.spriteName = _spriteName;

           UIAtlas itemAtlas = UITools.UpdateAtlas(IconSprite.spriteName);
            if (itemAtlas != null)
            {
                IconSprite.atlas = itemAtlas;
                IconSprite.MakePixelPerfect(false);
                IconSprite.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                CountLbl.transform.localPosition = new Vector3(120f, -17f, 0f);
                if (CountLbl != null)
                {
                    CountLbl.text = UITools.ParseDataToTimes(_data.num, _data.type, null);
                }
            }
            else
            {

                IconSprite.transform.localScale = Vector3.one;
                // (-1, -1, -1) is the default, meaning no custom count position was set in the
                // inspector.
                if (ItemCountPosition != new Vector3(-1, -1, -1))
                {
                    CountLbl.transform.localPosition = ItemCountPosition;
                }
                if (CountLbl != null)
                {
                    CountLbl.text = "x" + _data.num.ToString();
                }
            }
        }
        if (QualitySprite != null)
        {
            // The quality frame sprite is chosen from the item's quality value.
            QualitySprite.spriteName = UIHandle.GetWeaponQualityTitleColor(_data.uibase.quality);
        }
    }
    private string _spriteName;
   

}
