/*
 * Popup shown on VIP level-up: each new-level sprite is set to the current level's icon, the
 * old-level sprite to the level below, and the new level's description is listed. The view
 * refreshes each time the window is enabled, and both buttons close it, one of them also opening
 * the VIP screen.
 */
using UnityEngine;
using CSUI.Core;

/// <summary>
/// VIP升级窗口
/// </summary>
public class WinVipLevelUpPanel : BaseWin
{
    public UISprite[] NewLevelSpr;
    public UISprite OldLevelSpr;
    public WinVipInfoDesPanel VipMsg;

    void OnEnable()
    {
        Init();
    }

    private void Init()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        int newVipLv = ProxyVip.Instance.CurVipLevel;

        // Level 0 is shown as level 1, so the old level becomes 0.
        if (newVipLv == 0)
        {
            newVipLv = 1;
        }

        int oldVipLv = newVipLv - 1;

        Vip newVipData = ProxyVip.Instance.GetVipDataByLevel(newVipLv);

        Vip oldVipData = ProxyVip.Instance.GetVipDataByLevel(oldVipLv);
   

        for (int i = 0; i < NewLevelSpr.Length; i++)
        {
            NewLevelSpr[i].spriteName = newVipData.vippic1;
        }
        VipMsg.Init(newVipData);
        // When no data exists for the old level, such as level 0, the old sprite keeps its
        // previous name.
        if (oldVipData != null)
        {
            OldLevelSpr.spriteName = oldVipData.vippic1;
        }
    }
    public void Invoke_OnCancelBtnClick() 
    {

        UIManager.GetInstance().HideWindow(HudType.WinVipLevelUp, null);
    }

    public void Invoke_OnActivationClick()
    {
        UIManager.GetInstance().HideWindow(HudType.WinVipLevelUp, null);
        UITools.ShowVip();
    }
}
