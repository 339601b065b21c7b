/*
 * Fills one reward row of a box list from an item's UI data and a box entry. It sets the icon
 * sprite and atlas, the quality frame when one is wired, and the name. The count shown is the
 * box's minimum count, formatted by item type.
 */
using UnityEngine;

public class BoxListItem : HudItem
{
    public UISprite icon;
    public UISprite quality;
    public UILabel lb_name;
    public UILabel lb_count;
    public GameObject debrisSp;

    public void Init(TipsUibase itemBase, Box data)
    {
        string iconname = itemBase.uibase.spriteid;
        if (string.IsNullOrEmpty(iconname))
        {
            iconname = itemBase.uibase.spriteid;
        }
        if (quality != null)
        {
            quality.spriteName = UIHandle.GetQuatelitySprite((Quality) itemBase.uibase.quality);
        }
        updateSpriteImage(icon, iconname, true, UITools.UpdateAtlas(iconname));
        icon.transform.localScale = Vector3.one * 0.6f;
        lb_name.text = itemBase.uibase.name;

        int count = data.mincount;
        // The debris marker shows only when the item's weaponsoft value equals 6.
        debrisSp.SetActive(itemBase.uibase.weaponsoft == 6);
        lb_count.text = UITools.ParseDataToTimes(count, itemBase.uibase.type, null);
        lb_count.fontSize = 20;
        lb_count.trueTypeFont = lb_name.trueTypeFont;
    }
}
