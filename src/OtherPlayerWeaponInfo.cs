/*
 * One equipment slot in a player profile. InitShow resolves an item id through EquipTool into a
 * reused Uibase. It then shows either the item's icon and highlight frame, or the empty background
 * when the id resolves to 0. For drones it also shows a quality badge.
 */
using UnityEngine;

//# 玩家信息,武器，道具展示
public class OtherPlayerWeaponInfo : MonoBehaviour
{
    public UISprite image;
    public GameObject PicRoot;
    /// <summary>
    /// 选中高亮框
    /// </summary>
    public UISprite hight;
    /// <summary>
    /// 背景框
    /// </summary>
    public UISprite bg;
    #region 权限字段
    /// <summary>
    /// 解锁条件
    /// </summary>
    public UILabel lockLv;
    /// <summary>
    /// 锁图片
    /// </summary>
    public GameObject lockIcon;
    #endregion
    #region 无人机
    public UISprite uavQuality;
    #endregion


    private Uibase uibase = new Uibase();
    #region public
    public void InitShow(int id)
    {
        EquipTool.GetUIBaseByID(id, ref uibase);

        // The highlight and background are mutually exclusive: a resolved item shows the
        // highlight, and an empty slot shows the background.
        hight.gameObject.SetActive(uibase.id != 0 ? true : false);
        bg.gameObject.SetActive(uibase.id != 0 ? false : true);
        if (uibase.id != 0)
        {
            image.spriteName = uibase.spriteid;
            image.atlas = UITools.UpdateAtlas(uibase.spriteid);
            if (PicRoot != null)
            {
                // The icon is shrunk to 60% and then sized pixel-perfect to its sprite.
                PicRoot.transform.localScale = new Vector3(0.6f, 0.6f, 1);
            }
            image.MakePixelPerfect();
        }

        if (uibase.type == CUSTOMTYPE.UAV)
        {
            Uavui uavData = UavTool.GetUavUIByConId(uibase.id);
            if (uavData != null)
            {
                // The badge sprite name comes from the drone's advanced tier; tier 3 gives
                // comm_1_icon_lj_class_3. If no drone row is found, the badge is left as it was.
                int quality = uavData.advanced;
                uavQuality.spriteName = string.Format("comm_1_icon_lj_class_{0}", quality);
                uavQuality.gameObject.SetActive(true);
                uavQuality.MakePixelPerfect();
            }
        }
    }

    #endregion
}
