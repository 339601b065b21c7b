/*
 * Fills one reward cell. SetData stacks the cell's sprites and labels into a depth band derived
 * from its slot index, then Refresh sets the icon, name, count, quality background, debrisSp
 * marker and skill frame from the item data. IDs 1, 2 and 4 get a fixed icon and name after the
 * general setup, overriding it.
 */
using System;
using UnityEngine;

/// <summary>
///  道具显示：包括背包、道具使用
/// </summary>
public class TipPropItem : HudItem
{
    private const int offset = 4;
    public UISprite background;
    public UISprite bottomCover;
    public UISprite icon;
    public UILabel lb_name;
    public UILabel lb_count;

    public UISprite debrisSp;
    public UISprite uavskill;
    public void SetData(TipsUibase data, int depth)
    {
        this.SetDepth(depth);
        this.Refresh(data);
    }

    private void SetDepth(int i)
    {
        // Each slot's band starts at i*5+4; for slot 2 the layers are background 14, uavskill 15,
        // icon 16, bottomCover 17, name 19, count 20 and debrisSp 21.
        this.background.depth = i * 5 + 4;
        if (uavskill != null)
        {
            uavskill.depth = i * 5 + 4+1;
        }
        this.icon.depth = i * 5 + 4 + 2;
        this.bottomCover.depth = i * 5 + 4 + 3;
        this.lb_name.depth = i * 5 + 4 + 5;
        this.lb_count.depth = i * 5 + 4 + 6;
        this.debrisSp.depth = i * 5 + 4 + 7;
    }
    /// <summary>
    /// 将传入数据转换为显示数据
    /// </summary>
    /// <param name="vData"></param>
    private void Refresh(TipsUibase vData)
    {
        ID = vData.uibase.id;
        string spriteid = vData.uibase.spriteid;
        if (string.IsNullOrEmpty(spriteid))
            spriteid = vData.uibase.spriteid;
        if (background != null)
        {
            background.spriteName = UIHandle.GetRewardItemBgQuality(vData.uibase.quality);
        }

        // The "_ns" marker is stripped from the sprite name before the atlas is chosen for it.
        spriteid = defaultItemIcon(vData.uibase.spriteid);
        updateSpriteImage(icon, spriteid, true, UITools.UpdateAtlas(spriteid));

        icon.transform.localScale = Vector3.one * 0.6f;
        lb_name.text = UITools.ChangeLblTextRGB(vData.uibase.quality, vData.uibase.name);
        int count = vData.num;
        // debrisSp shows only for items whose weaponsoft is 6.
        if (vData.uibase.weaponsoft == 6)
        {
            debrisSp.gameObject.SetActive(true);
        }
        else
        {
            debrisSp.gameObject.SetActive(false);
        }
        // The count text comes from UITools, using both the number and the item type.
        lb_count.text = UITools.ParseDataToTimes(count, vData.uibase.type);
        lb_count.color = new Color(1f, 0.7372549f, 0f);

        if (vData.type == CUSTOMTYPE.UAVSKILLMATERIAL)
        {
            // Unlike SetDepth, both branches use uavskill directly, so it must be assigned for
            // Refresh to run.
            uavskill.spriteName = UITools.GetSpriteBySkill(vData.uibase.quality);
            uavskill.gameObject.SetActive(true);
            // The icon moves onto the skill frame's position so it sits inside the frame.
            icon.transform.localPosition = uavskill.transform.localPosition;
        }
        else
        {
            uavskill.spriteName = string.Empty;
            uavskill.gameObject.SetActive(false);
        }

        // IDs 1, 2 and 4 replace the icon and name with the coin, diamond and experience versions;
        // each case switches to the atlas that holds its icon.
        switch (vData.uibase.id)
        {
            case 4:
                icon.spriteName = "icon_5_exp";
                icon.atlas = UITools.UpdateAtlas(icon.spriteName);
                icon.gameObject.SetActive(true);
                lb_name.text = "EXP";
                break;
            case 1:
                icon.spriteName = "icon_5_icon_coin_big";
                icon.atlas = UITools.UpdateAtlas(icon.spriteName);
                icon.gameObject.SetActive(true);
                lb_name.text = LanguageManager.GetText("WINTASK_BUYTYPE_GOLD");
                break;
            case 2:
                icon.spriteName = "icon_5_icon_diamond_big";
                icon.atlas = UITools.UpdateAtlas(icon.spriteName);
                icon.gameObject.SetActive(true);
                lb_name.text = LanguageManager.GetText("WINTASK_BUYTYPE_DIAMOND");
                break;
        }
        if (vData.uibase.id == 4 || vData.uibase.id == 1 || vData.uibase.id == 2)
        {
            // MakePixelPerfect resizes the replacement sprite to its native size, then the 0.8
            // scale replaces the 0.6 set earlier.
            icon.MakePixelPerfect();
            icon.transform.localScale = Vector3.one * 0.8f;
        }
    }

    /// <summary>
    /// 去除小标记的赋值
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private String defaultItemIcon(String str)
    {
        // Every occurrence of "_ns" is removed, so "abc_ns" becomes "abc"; strings without it come
        // back unchanged. str must be non-null.
        if (str.Contains("_ns"))
        {
            str = str.Replace("_ns", string.Empty);
        }
        return str;
    }
}
