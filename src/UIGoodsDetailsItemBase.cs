/*
 * Draws an item's Uibase into a cell: quality background, coloured name, icon and UAV skill badge.
 * UAVs take the background and name colour from their advanced level instead of quality.
 */
using UnityEngine;
using System;

public class UIGoodsDetailsItemBase : MonoBehaviour
{
    public UILabel GoodsName;
    public UILabel BtnLabel;
    public UISprite Image;
    public UISprite background;
    public UISprite uavskillImage;

    public UISprite btncolor;

    protected virtual void UpdataUI(Uibase uibase)
    {
        if (uibase != null)
        {

            if (background != null)
            {
                background.spriteName = UIHandle.GetWeaponQualityBackgroundColor(uibase.quality);
            }

            // For UAVs, isShowUAVAdvanced chooses the quality colour table keyed by advanced;
            // otherwise the UAV advanced table is used. Without Uavui data the quality background
            // stays.
            if (uibase.type == CUSTOMTYPE.UAV)
            {
                Uavui uavui = UavTool.GetUavUIByConId(uibase.id);
                
                if (uavui != null && GameProData.Inst().isShowUAVAdvanced)
                {
                    background.spriteName = UIHandle.GetWeaponQualityBackgroundColor(uavui.advanced);
                }
                else if (uavui != null)
                {
                    background.spriteName = UIHandle.GetUavAdvancedBackground(uavui.advanced);
                }
            }

            if (GoodsName != null)
            {
                if (uibase.type != CUSTOMTYPE.UAV)
                {
                    GoodsName.text = UITools.ChangeLblTextRGB(uibase.quality, uibase.name);
                }
                else if (uibase.type == CUSTOMTYPE.UAV)
                {
                    Uavui data = UavTool.GetUavUIByConId(uibase.id);
                    // A UAV without Uavui data returns here, leaving the icon and skill badge from
                    // the previous item.
                    if (data == null)
                    {
                        return;
                    }
                    int advanced = data.advanced;

                    GoodsName.text = UIHandle.GetUavAdvancedColor(advanced, uibase.name);
                }
            }

            // Any _ns is removed from the sprite id, e.g. gun_01_ns becomes gun_01, and the atlas
            // is chosen from the resulting name.
            Image.spriteName = defaultItemIcon(uibase.spriteid);
            Image.atlas = UITools.UpdateAtlas(Image.spriteName);
            Image.MakePixelPerfect();

            if (btncolor!=null)
            {
                btncolor.gameObject.SetActive(true);
            }

            if (uibase.type == CUSTOMTYPE.UAVSKILLMATERIAL)
            {
                uavskillImage.spriteName = UITools.GetSpriteBySkill(uibase.quality);
                uavskillImage.gameObject.SetActive(true);
                uavskillImage.MakePixelPerfect();
            }
            else
            {
                uavskillImage.spriteName = string.Empty;
                uavskillImage.gameObject.SetActive(false);
            }
            
        }
        
    }

    /// <summary>
    /// Returns an empty string for null and removes every _ns occurrence otherwise.
    /// </summary>
    private string defaultItemIcon(String str)
    {
        if (str == null)
        {
            return string.Empty ;
        }
        if (str.Contains("_ns"))
        {
           str = str.Replace("_ns",string.Empty);
        }
        return str;
    }
}
