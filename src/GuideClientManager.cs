/*
 * Lazily created singleton that listens for HUD open, close and return messages. It ends guide
 * steps when the expected panel opens, pops landing prize, 30-day activity and expiring-equipment
 * tips on the main menu, and places a guide icon over a button. The constructor calls Init, which
 * subscribes the eight handlers once behind _init. ReleaseListener removes them and clears the
 * guard so Init can subscribe again.
 */
using CSUI.Core;
using System.Collections.Generic;
using UnityEngine;

public class GuideClientManager
{
    private GameObject m_GuideIcon;
    /// <summary>
    /// The single button guide icon, reused across CreateGuideIcon calls and reparented under
    /// whichever button is being guided.
    /// </summary>
    private GameObject m_btnGuideIcon;
    private GameObject m_enterFightGuideIcon;
    private GameObject m_taskBtnGuideIcon;

    public GuideClientManager()
    {
        Init();
    }

    private static GuideClientManager _instance;
    /// <summary>
    /// The getter builds the instance on first use. Setting null makes the next get build a new
    /// one, whose constructor subscribes again.
    /// </summary>
    public static GuideClientManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GuideClientManager();
            }
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }

    private bool _init;
    public void Init()
    {
        // Repeated calls, including the one from the constructor, subscribe only once, so handlers
        // are not invoked twice per message.
        if (_init)
        {
            return;
        }

        Broadcast.BroadcastMsg.Instance.AddListener<HudType>(MSG_HUD.OPEN_HUD.ToString(), OnOpenPanel);
        Broadcast.BroadcastMsg.Instance.AddListener<HudType>(MSG_HUD.CLOSE_HUD.ToString(), OnClosePanel);
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.OPEN_MAIN_MENU_HUD.ToString(), OnOpenMainMenuPanel);
        Broadcast.BroadcastMsg.Instance.AddListener<HudType>(MSG_HUD.LEFT_TOP_PANEL_RETURN.ToString(), OnLeftTopPanelReturn);
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.CLICK_MAIN_MENU_BUTTON.ToString(), OnClickMainBtn);

        Broadcast.BroadcastMsg.Instance.AddListener<HudType>(MSG_HUD.HAND_OPEN_HUD_OVER.ToString(), OnHandOpenHudOver);
        Broadcast.BroadcastMsg.Instance.AddListener<HudType>(MSG_HUD.HAND_CLOSE_HUD_OVER.ToString(), OnHandCloseHudOver);
        Broadcast.BroadcastMsg.Instance.AddListener<HudType>(MSG_HUD.NEST_PANEL_OPEN_CALL_BACK.ToString(), OnNestPanelOpenCallBack);

        _init = true;
    }

    public void ReleaseListener()
    {
        if (_init)
        {
            Broadcast.BroadcastMsg.Instance.ReleaseListener<HudType>(MSG_HUD.OPEN_HUD.ToString(), OnOpenPanel);
            Broadcast.BroadcastMsg.Instance.ReleaseListener<HudType>(MSG_HUD.CLOSE_HUD.ToString(), OnClosePanel);
            Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.OPEN_MAIN_MENU_HUD.ToString(), OnOpenMainMenuPanel);
            Broadcast.BroadcastMsg.Instance.ReleaseListener<HudType>(MSG_HUD.LEFT_TOP_PANEL_RETURN.ToString(), OnLeftTopPanelReturn);
            Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.CLICK_MAIN_MENU_BUTTON.ToString(), OnClickMainBtn);

            Broadcast.BroadcastMsg.Instance.ReleaseListener<HudType>(MSG_HUD.HAND_OPEN_HUD_OVER.ToString(), OnHandOpenHudOver);
            Broadcast.BroadcastMsg.Instance.ReleaseListener<HudType>(MSG_HUD.HAND_CLOSE_HUD_OVER.ToString(), OnHandCloseHudOver);
            Broadcast.BroadcastMsg.Instance.ReleaseListener<HudType>(MSG_HUD.NEST_PANEL_OPEN_CALL_BACK.ToString(), OnNestPanelOpenCallBack);

            _init = false;
        }
    }

    /// <summary>
    /// 点开主菜单界面的处理
    /// </summary>
    private void OnOpenMainMenuPanel()
    {
        // When the claimed landing prize index differs from the currently claimable one, the prize
        // window opens.
        if (GameStaticData.vHasGetLandingPrizeIndex != GameStaticData.vCurCanGetLandingPrizeIndex)
        {
            HudManager.Instance.OpenHud(HudType.winLandingPrize, HudLoadType.Loader, true, false);
        }
        // Activity pop-ups are shown only outside the guide, with no room selected, and when the
        // last game mode is none of the three listed.
        if (!GuideManager.Inst.IsGuideRuning() &&
            GameProData.Inst().curSelectRoom == null &&
            GameProData.Inst().LastGameMode != "AthS" &&
            GameProData.Inst().LastGameMode != "GkS" &&
            GameProData.Inst().LastGameMode != "PersonS")
        {
            // The 30-day check runs only when no landing prize is pending, so the two windows are
            // not opened together.
            if (GameStaticData.vHasGetLandingPrizeIndex == GameStaticData.vCurCanGetLandingPrizeIndex)
            {
                OpenActivity30Panel();
            }
            if (WinMainMenu.Instance != null)
            {
                WinMainMenu.Instance.HandleActivityTipPop();
            }
        }
        if (GuideManager.Inst.IsGuideRuning() && GuideManager.Inst.guideData != null)
        {
            Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_STEP_END.ToString());
        }
    }

    private void OnLeftTopPanelReturn(HudType hudTYpe)
    {
        // While a guide runs, returning from a top-left panel hides the button guide icon and
        // finishes the step.
        if (GuideManager.Inst.IsGuideRuning())
        {
            if (m_btnGuideIcon != null)
            {
                m_btnGuideIcon.SetActive(false);
            }
            GuideManager.Inst.RunStepEnd();
        }
    }

    private void OnClickMainBtn()
    {
    }

    /// <summary>
    /// 打开活动高亮检查
    /// </summary>
    private void OpenActivityAnmet()
    {
        Dictionary<int, DataActivity> _temDic = GameProData.Inst().ActivityData.AllActivityList;
        foreach (var item in _temDic)
        {
            if (item.Value.type == ActivityType.Pic)
            {
                object[] para = new object[1];
            }
        }
    }
    
    /// <summary>
    /// 打开30日活动界面，第四期活动  已武器30天
    /// </summary>
    private void OpenActivity30Panel()
    {
        // Days before DailyFlag-1 have no effect; only the last day counts. If that day is
        // unsigned and the panel has not been opened yet, the activity window and the expiry tips
        // open, and playerIsOpen30Panel blocks a second opening. With DailyFlag 0 the loop does
        // nothing.
        for (int i = 0; i < GameStaticData.DailyFlag; i++)
        {
            if (i < GameStaticData.DailyFlag - 1)
            {
                if (GameStaticData.DailySign[i])
                    continue;
            }
            else if (!GameStaticData.DailySign[i] && !GameRunningData.Instance.playerIsOpen30Panel)
            {
                HudManager.Instance.OpenHud(HudType.winActivityNew, HudLoadType.Loader, true, false);
                OpenEquipExpire();
                GameRunningData.Instance.playerIsOpen30Panel = true;
            }
        }
    }

    /// <summary>
    /// 武器过期 30日活动
    /// </summary>
    private void OpenEquipExpire()
    {
        List<int> idList = new List<int>();
        int expireCount = 0;
        Dictionary<int, DataItemForEquip> equipDictionary = GameProData.Inst().ItemsDataManager.equipDictionary;
        if (equipDictionary != null)
        {
            foreach (DataItemForEquip hadEquip in equipDictionary.Values)
            {
                ShopData tempData = ProxyShopStore.Instance.GetShopDataByItemId(hadEquip.curItemData.baseID);
                // An equipment entry is collected when its remaining time is not -1 and at most
                // 86400, and its shop entry exists with CanBuy neither 0 nor 2.
                if (tempData != null && hadEquip != null && hadEquip.surplusTime != -1 && hadEquip.surplusTime <= 86400 && tempData.CanBuy != 2 && tempData.CanBuy != 0)
                {
                    idList.Add(hadEquip.baseItemData.baseID);
                }
            }
        }
        expireCount = idList.Count;
        if (expireCount <= 0)
        {
            return;
        }
        object[] param = new object[expireCount];
        for (int i = 0; i < expireCount; ++i)
        {
            // Each id fills slot i of param through TipsExpiredEqu.GeneratedData; for example, two
            // ids fill param[0] and param[1].
            TipsExpiredEqu.GeneratedData(ref param, idList[i], i);
        }
        // The flag keeps the tip from being queued again while it stays set.
        if (!GameRunningData.Instance.isOpenEquipExpire && expireCount > 0)
        {
            TipExpand.AddTipMsg(this, TipType.ActivityExpireEqu, param);
            GameRunningData.Instance.isOpenEquipExpire = true;
        }
    }

    /// <summary>
    /// 创建引导按钮图标
    /// trans 需要被引导的按钮， guideIconName 引导图标特效预设的名字
    /// </summary>
    public void CreateGuideIcon(Transform trans, string guideIconName = "HorizontalTopGuideInfo")
    {
        GameObject res = null;
        // An existing icon built from a different prefab name is released and destroyed so that a
        // new one can be loaded.
        if (m_btnGuideIcon != null && m_btnGuideIcon.name != guideIconName)
        {
            RemoveGuideIcon();
            GameObject.Destroy(m_btnGuideIcon.gameObject);
        }
        // Loads Resources/Guide/<guideIconName> only when no icon exists or the name differs;
        // otherwise the same instance is just moved to the new button.
        if (m_btnGuideIcon == null || m_btnGuideIcon.name != guideIconName)
        {
            res = Resources.Load("Guide/" + guideIconName) as GameObject;
            m_btnGuideIcon = GameObject.Instantiate(res.gameObject) as GameObject;
        }
        m_btnGuideIcon.transform.parent = trans;
        m_btnGuideIcon.transform.localScale = Vector3.one;
        m_btnGuideIcon.transform.localPosition = Vector3.zero;
        if (res != null)
        {
            // Renaming to the prefab name drops the "(Clone)" suffix that Instantiate adds, so the
            // name comparisons above match on the next call.
            m_btnGuideIcon.name = res.name;
        }
        m_btnGuideIcon.SetActive(true);

        // guideIconList keeps one entry per icon name: the first entry with the same name is
        // removed before the transform is added again.
        for (int i = 0; i < GameProData.Inst().guideIconList.Count; i++)
        {
            if (GameProData.Inst().guideIconList[i] != null && GameProData.Inst().guideIconList[i].name == m_btnGuideIcon.name)
            {
                GameProData.Inst().guideIconList.RemoveAt(i);
                break;
            }
        }
        GameProData.Inst().guideIconList.Add(m_btnGuideIcon.transform);
    }

    public void RemoveGuideIcon()
    {
        // Nothing is removed in a guide scene, while a BOTManager instance exists, or when no icon
        // was created.
        if (GuideManager.Inst.IsGuideScene() || BOTManager.Instance != null || m_btnGuideIcon == null)
        {
            return;
        }
        if (m_btnGuideIcon != null)
        {
            m_btnGuideIcon.SetActive(false);
        }
        if (GameProData.Inst().guideIconList.Contains(m_btnGuideIcon.transform))
        {
            GameProData.Inst().guideIconList.Remove(m_btnGuideIcon.transform);
        }
    }

    /// <summary>
    /// 打开某个界面的处理
    /// </summary>
    public void OnOpenPanel(HudType hudType)
    {
        // Opening the equipment window ends the current step only when the guide expects a click
        // on "EquipButton"; other windows are ignored.
        if (hudType == HudType.winActivityNew)
        {
        }
        else if (hudType == HudType.winEquip && GuideManager.Inst.IsGuideRuning())
        {
            if (GuideManager.Inst.guideData.clickName == "EquipButton")
            {
                GuideManager.Inst.RunStepEnd();
            }
            else
            {
                return;
            }
        }
    }

    /// <summary>
    /// 对于30日集结活动界面关闭后，将顺序执行玩法介绍教程、武器过期活动等弹出
    /// </summary>
    public void OnClosePanel(HudType hudType)
    {
        // After the activity or single-mission window closes, and once compelGuideStep has reached
        // guideEndStep, the first close runs the 30-day check and sets isOpenEquipExpire. Later
        // closes show the main menu activity tips instead.
        if (hudType == HudType.winActivityNew || hudType == HudType.WinSingleMission)
        {
            if (GameProData.Inst().gameStepData.compelGuideStep >= GameProData.Inst().gameStepData.guideEndStep)
            {
                if (!GameRunningData.Instance.isOpenEquipExpire)
                {
                    OpenActivity30Panel();
                    GameRunningData.Instance.isOpenEquipExpire = true;
                    return;
                }
                if (WinMainMenu.Instance != null)
                {
                    WinMainMenu.Instance.HandleActivityTipPop();
                }
            }
        }
    }

    public void OnHandOpenHudOver(HudType hudType)
    {
        if (HudManager.Instance.CurOpenHuds[HudLevelType.NestPanel] == null)
        {
            //need nothing to do
        }
    }

    public void OnHandCloseHudOver(HudType hudType)
    {
        // Once no nested panel is open and the main menu exists, the game mode manager, if
        // present, refreshes its level effects.
        if (HudManager.Instance.CurOpenHuds[HudLevelType.NestPanel] == null)
        {
            if (WinMainMenu.Instance == null)
            {
                return;
            }
            if (GameModeManager.Instance != null)
            {
                GameModeManager.Instance.ShowEffectByLevel();
            }
        }
    }

    public void OnNestPanelOpenCallBack(HudType hudType)
    {
        // While a guide runs, opening the task panel as a nested panel ends the current guide
        // step.
        if (hudType == HudType.winTaskPanel && GuideManager.Inst.guideData != null && GuideManager.Inst.IsGuideRuning())
        {
            GuideManager.Inst.RunStepEnd();
        }
    }

    public void ClearResource()
    {
    }
}
