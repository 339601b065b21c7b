/*
 * Static helper that chat rows share. It shows the badge "comm_1_icon_pm_" plus the level (level 3
 * gives comm_1_icon_pm_3) only when the level is positive and the vip table has that row.
 * Otherwise it hides the badge, and a null sprite is ignored.
 */
using UnityEngine;

/// <summary>
/// 对聊天进行Vip背景判断
/// </summary>
public class ChatItemVipManager
{
    public static void ItemVip(int VipLevel, UISprite VipLevelSprite)
    {
        if (VipLevelSprite == null)
        {
            return;
        }
        if (VipLevel > 0)
        {
            Vip tmp1 = XmlsManager.Inst.vip.getDataByLevel(VipLevel);
            if (tmp1 != null)
            {
                VipLevelSprite.gameObject.SetActive(true);
                VipLevelSprite.spriteName = string.Format("comm_1_icon_pm_" + VipLevel.ToString());
            }
            else
            {
                VipLevelSprite.gameObject.SetActive(false);
            }
        }
        else
        {
            VipLevelSprite.gameObject.SetActive(false);
        }
    }
}
