/*
 * Fills one row of a bonus list with gold and experience percentages, showing either an item icon
 * or the current VIP level badge, with alternate rows tinted.
 */
using UnityEngine;
using CSUI;
using CSUI.Core;

public class AdditionItem : MonoBehaviour
{
    public UILabel GlodLab;
    public UILabel ExpLab;
    public UISprite VipSpr;
    public UISprite Icon;
    public UISprite background;

    /// <summary>
    /// Even rows get a fully transparent background and odd rows alpha 0.1, so rows 0, 1, 2 come
    /// out clear, tinted, clear.
    /// </summary>
    public void RefreshUI(int index, string icon,int gold,int exp,bool issuit)
    {
        if (index%2==0)
        {
            background.alpha = 0;
        }
        else
        {
            background.alpha = 0.1f;
        }
       
        Icon.spriteName = icon;
        Icon.atlas = UITools.UpdateAtlas(icon);
        Icon.MakePixelPerfect();
        // Scale is set after MakePixelPerfect, so suit icons end at 0.7 and others at 0.5 of
        // native size.
        if (issuit)
        {
           Icon.transform.localScale = Vector3.one * 0.7f;
        } 
        else
        {
            Icon.transform.localScale = Vector3.one * 0.5f;
        }
        
        GlodLab.text = string.Format("+{0}%",gold);
        ExpLab.text = string.Format("+{0}%", exp);
        
        VipSpr.enabled = false;
        background.enabled = true;
        Icon.enabled = true;
    }

    /// <summary>
    /// Swaps the icon for the badge of the player's current VIP level; background and icon stay
    /// disabled until RefreshUI turns them back on.
    /// </summary>
    public void RefreshUIVip(int index, int gold, int exp)
    {
        VipSpr.enabled = true;

        background.enabled = false;
        Icon.enabled = false;
        if (index % 2 == 0)
        {
            background.alpha = 0;
        }
        else
        {
            background.alpha = 0.1f;
        }

        GlodLab.text = string.Format("+{0}%", gold);
        ExpLab.text = string.Format("+{0}%", exp);

        int lv = ProxyVip.Instance.CurVipLevel;

        VipSpr.spriteName = UITools.GetVipIcon(lv);
    }
}
