/*
 * One slot in the weapons panel grid. InitShow first resets every part to the empty state. When
 * equipment is given, it fills the icon from the equipment's UI data and shows the highlight and
 * the quality frame. For the UAV type it also updates the panel's power label, and for three
 * specific ids it shows a level lock while the player is below the configured level. ShowIconSuit
 * adds the suit icon afterwards, and changeClickItemState reports clicks through onCallback.
 */
using UnityEngine;

/// <summary>
/// 武器界面带箭头的格子
/// </summary>
public class WeaponsPanlItemData : MonoBehaviour
{
    public UISprite image;

    public GameObject PicRoot;
  
    public UISprite hight;
  
    /// <summary>
    /// Receives the slot index parsed from this object's name, the shown equipment (or null) and
    /// false.
    /// </summary>
    public Callback<int, CSEquipData, bool> onCallback;
   
    public  UISprite bg;

    /// <summary>
    /// Server id of the shown equipment, 0 when the slot is empty; ShowIconSuit matches against it.
    /// </summary>
    private int serverid;

    private CSEquipData _Equip;

    public UILabel lockLv;//需等级解锁标签

    public GameObject lockIcon;//需等级解锁锁锭图标

    public UISprite uavQuality;//幻灵品质

    public UISprite IconSuitid;

    /// <summary>
    /// 更新显示
    /// </summary>
    /// <param name="Index"></param>
    public void InitShow(WeaponsPanel winWeapons, int Index, CSEquipData vEquip, int selectId)
    {
        //因表情变化 清空 
        serverid = 0;
        _Equip = null;
        //人物背景
        bg.gameObject.SetActive(true);

        //装备图标
        image.spriteName = string.Empty;
        image.gameObject.SetActive(false);

        //选中高亮
        hight.gameObject.SetActive(false);

        if (lockLv != null)
            lockLv.gameObject.SetActive(false);

        if (lockIcon != null)
            lockIcon.gameObject.SetActive(false);

        if (uavQuality != null)
            uavQuality.gameObject.SetActive(false);

        if (IconSuitid != null)
            IconSuitid.gameObject.SetActive(false);

        if (vEquip != null)
        {
            // serverid was just reset to 0, so this passes for any equipment whose ServerId is not
            // 0; equipment with id 0 stays shown as empty.
            if (serverid != vEquip.ServerId)
            {
                serverid = vEquip.ServerId;
                _Equip = vEquip;
                Uibase vDataUI = new Uibase();
                // vDataUI is filled through ref from the equipment's vXmlId; only a non-null
                // result shows the icon.
                EquipTool.GetUIBaseByID(vEquip.vXmlId, ref vDataUI);

                if (vDataUI != null)
                {
                    bg.gameObject.SetActive(false);

                    image.GetComponent<UISprite>().atlas = UITools.UpdateAtlas(vDataUI.spriteid);

                    image.spriteName = vDataUI.spriteid;

                    image.gameObject.SetActive(true);

                    //显示高亮
                    hight.gameObject.SetActive(true);

                    // Shrinks the picture root to 60% before MakePixelPerfect resizes the icon to
                    // its sprite's native size.
                    if (PicRoot != null)  PicRoot.transform.localScale = new Vector3(0.6f, 0.6f, 1f); 

                    image.MakePixelPerfect();

                    //如果是幻灵
                    if (uavQuality != null)
                    {
                         // The frame sprite name is the prefix plus the advanced value, so
                         // advanced 3 gives "comm_1_icon_lj_class_3". This runs for any equipment
                         // whenever uavQuality is assigned.
                         Uavui uavUi = UavTool.GetUavUIByConId(vEquip.vXmlId);
                         int color = uavUi.advanced;

                        uavQuality.spriteName = "comm_1_icon_lj_class_" + color;

                        uavQuality.gameObject.SetActive(true);

                        uavQuality.MakePixelPerfect();
                    }

                    if (vDataUI.type == CUSTOMTYPE.UAV)
                    {
                        // Runs the LabelBeats coroutine on this slot against the panel's uavfight
                        // label with the computed power, and shows the panel's UAV object.
                        StartCoroutine(UITools.LabelBeats(winWeapons.uavfight, UavTool.GetUavFight(vEquip.ServerId, vEquip.vXmlId, vEquip.gunLevel)));

                        winWeapons.uavObj.SetActive(true);
                    }
                }

                // These three ids use lockLv and lockIcon without the null checks made earlier, so
                // slots showing them need both assigned.
                if (vEquip.vXmlId == 7010101 || vEquip.vXmlId == 7030101 || vEquip.vXmlId == 7020101)
                {
                    float level = ShowUavItem(vEquip.vXmlId);

                    if (GameProData.Inst().player.me.level < level)
                    {
                        lockLv.gameObject.SetActive(true);
                        // The localized unlock text is formatted with the required level as its
                        // argument.
                        lockLv.text = string.Format(LanguageManager.GetText("NEWWINSHOP_LABEL_UNLOCK"), level);

                        lockIcon.gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only turns the suit icon on when serverid is in the list; InitShow hides it, so call this
    /// after InitShow.
    /// </summary>
    public void ShowIconSuit(System.Collections.Generic.List<int> result)
    {
        for (int i = 0; i < result.Count; i++)
        {
            if (result[i] == serverid)  
            {
                if (IconSuitid != null)
                {
                   
                        IconSuitid.gameObject.SetActive(true);
                    
                }
            }
        
        }
   
    }

    /// <summary>
    /// 选中图片显示处理
    /// </summary>
    public void changeClickItemState()
    {
        //当引导开启
        if (GuideManager.Inst.IsGuideRuning())  return;

        // The object's name must parse as an int, or int.Parse throws.
        if (onCallback != null)  onCallback(int.Parse(this.transform.name), _Equip, false); 
    }

    /// <summary>
    /// Returns the first num of parameter entry 126, 127 or 128 for the three ids in that order,
    /// and 0 for any other id.
    /// </summary>
    private float ShowUavItem(int equipId)
    {
        float level = 0f;
        if (equipId == 7010101)
        {
            level = Combat.VirtualData.Inst.parameter.GetDataByID(126).num[0];
        }
        else if (equipId == 7030101)
        {
            level = Combat.VirtualData.Inst.parameter.GetDataByID(127).num[0];
        }
        else if (equipId == 7020101)
        {
            level = Combat.VirtualData.Inst.parameter.GetDataByID(128).num[0];
        }
        return level;
    }


  
}
