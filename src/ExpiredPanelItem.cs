/*
 * Item widget that shows an equipment or reward entry. InitShow fills the name, remaining time,
 * icon, quality frame and type icon from owned equipment data. UpdateUI only sets the name and
 * icon sprite from an id.
 */
using UnityEngine;

public class ExpiredPanelItem : UIBaseItem
{
    public UILabel TitleLab;
    public UILabel timeLab;
    public UISprite ReadyEquip;
    public UISprite spriteImage;
    public UISprite typeSprite;
    public UISprite typeIcon;
    /// <summary>
    /// 多语言显示的装备拥有信息
    /// </summary>
    public void InitShow(CSEquipData vdata, bool isXMLshow = false)
    {
        if (vdata != null)
        {
            EquipTool.GetUIBaseByID(vdata.vXmlId, vdata.type, ref uibase);
            TitleLab.text = uibase.name;
            // When false, the time comes from the equipment data itself; when true, it comes from
            // finishTime and the looked-up entry's weaponsoft.
            if (!isXMLshow)
                UITools.ParseDataToTimes(timeLab, vdata);
            else
                UITools.ParseDataToTimes(timeLab, vdata.finishTime, uibase.weaponsoft);

            // The atlas is chosen from the sprite id and set before the sprite name.
            spriteImage.GetComponent<UISprite>().atlas = UITools.UpdateAtlas(uibase.spriteid);
            spriteImage.spriteName = uibase.spriteid;
            spriteImage.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            spriteImage.MakePixelPerfect();
            if (typeSprite != null)
            {
                typeSprite.spriteName = UIHandle.GetWeaponQualityTitleColor(uibase.quality);
            }
            if (typeIcon != null)
            {

                typeIcon.spriteName = uibase.subspriteid;
                typeIcon.MakePixelPerfect();
            }
        }
    }
    public void UpdateUI(int propid, bool isXMLshow = true)
    {
        int curpropid = propid / 1000000;
        Uibase ui = new Uibase();
        EquipTool.GetUIBaseByID(propid, ref ui);
        if (ui != null)
        {
            TitleLab.text = ui.name;
            // The GameObject is renamed to the entry's name. The atlas is not changed here, so the
            // sprite name must exist in the current atlas.
            this.name = ui.name;
            spriteImage.spriteName = ui.spriteid;
        }

    }

}
