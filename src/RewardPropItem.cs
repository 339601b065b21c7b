/*
 * Fills a reward display from an object array: param[0] quality, param[1] name, param[2] count,
 * param[3] icon sprite, param[4] title icon and param[5] a combined type code. The code's millions
 * and above select a category and the remainder a sub-type. Currency rewards get a localized name
 * and a plain count; other categories use the given name and are shrunk to 80% of pixel size.
 * FetchParameter can fill unassigned fields from named children.
 */
using UnityEngine;

public class RewardPropItem : HudItem
{
    /// <summary>
    /// The name.
    /// </summary>
    public UILabel name;
    /// <summary>
    /// The gun num
    /// </summary>
    public UILabel num;
    /// <summary>
    /// The icon
    /// </summary>
    public UISprite icon;
    /// <summary>
    /// The title icon
    /// </summary>
    public UISprite titleIcon;
    /// <summary>
    /// The title color
    /// </summary>
    public UISprite titleColor;
    /// <summary>
    /// The name of the title icon sprite.
    /// </summary>
    private string titleIconSpriteName = "comm_1_icon_wponType_dj";

    /// <summary>
    /// Sets the data.
    /// </summary>
    /// <param name='param'>
    /// Parameter.
    /// </param>
    public void SetData(object[] param)
    {
        var _quality = param[0].ToString();
        var _name = param[1].ToString();
        var _goodnum = param[2].ToString();
        var _icon = param[3].ToString();
        var _titleIcon = param[4].ToString();
        // Example: 2000005 gives category 2 with remainder 5, and 2 gives category 0 with sub-type
        // 2.
        var _propType = int.Parse(param[5].ToString());
        int _Rewardtype = _propType / 1000000;
        // The icon name is used both to pick the atlas and as the sprite name; the atlas is set
        // first.
        icon.atlas = UITools.UpdateAtlas(_icon);
        icon.spriteName = _icon;
        titleIcon.spriteName = _titleIcon;
        titleIcon.MakePixelPerfect();
        if (_Rewardtype <= 0)
        {
            int _type = _propType % 1000000;
            // Sub-types 1, 2 and 4 get localized names. Any other sub-type keeps the label's
            // previous text.
            if (_type == 1)
            {
                name.text = LanguageManager.GetText("WINESINCOME_GOLD");
            }
            else if (_type == 2)
            {
                name.text = LanguageManager.GetText("WINESINCOME_DIAMOND");
            }
            else if (_type == 4)
            {
                name.text = LanguageManager.GetText("WINESINCOME_EXP");
            }
            icon.MakePixelPerfect();
            num.text = "x" + _goodnum;
        }
        else
        {
            // 0 匕首的奖励   1是角色的奖励  2 是皮肤奖励  3是点出任务栏的奖励   4是匕首皮肤的奖励  5是角色皮肤的奖励
            if (_Rewardtype == 1 || _Rewardtype == 4 || _Rewardtype == 2 || _Rewardtype == 5)
            {
                name.text = _name;
                UITools.ParseDataToTimes(num, int.Parse(_goodnum), 1);
                titleIcon.spriteName = _titleIcon;
            }
            else
            {
                name.text = _name;
                num.text = "x" + _goodnum;
            }
            icon.MakePixelPerfect();
            // Integer truncation: a 101-pixel icon becomes 80.
            icon.width = (int)(icon.width * 0.8f);
            icon.height = (int)(icon.height * 0.8f);
        }
        // param[0] must parse as an integer quality, or int.Parse throws a FormatException.
        var quality = int.Parse(param[0].ToString());
        titleColor.spriteName = UIHandle.GetWeaponQualityTitleColor(quality);
        icon.depth = 10;
    }


    /// <summary>
    /// Fetchs the quality.
    /// </summary>
    /// <param name='quality'>
    /// Quality.
    /// </param>
    private void FetchQuality(string quality)
    {

    }
    /// <summary>
    /// Fetchs the parameter.
    /// </summary>
    private void FetchParameter()
    {
        if (name == null)
        {
            name = transform.FindChild("Label_name").GetComponent<UILabel>();
        }
        if (num == null)
        {
            num = transform.FindChild("Label_num").GetComponent<UILabel>();
        }
        if (icon == null)
        {
            icon = transform.FindChild("Icon").GetComponent<UISprite>();
        }
        if (titleIcon == null)
        {
            titleIcon = transform.FindChild("TitleIcon").GetComponent<UISprite>();
        }
        if (titleColor == null)
        {
            titleColor = transform.FindChild("TitleBg2").GetComponent<UISprite>();
        }
    }
}
