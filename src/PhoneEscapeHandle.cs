/*
 * Decides what the Escape (back) key does. Two static stacks drive it: cache records open windows
 * in Open order, and cachesub holds custom back handlers pushed by OpenSub. Execute checks, in
 * order, a running guide, an open non-network tip, the newest custom handler, the UI manager's
 * return hook and the newest window record, and acts on the first that applies. Removing any
 * window record leaves cachesub empty.
 */
using System;
using System.Collections.Generic;
using CSUI.Core;
using UnityEngine;
using Brivabex;

public class PhoneEscapeHandle
{
    public struct WinRecordSub
    {
        public HudType parent;
        public MonoBehaviour mono;
        public string mothedName;
        public UnityEngine.Object parm1;
        public object parmo1;

        /// <summary>
        /// Returns true only when the message was sent. That needs mono to exist and mono and every
        /// ancestor to be active, so a hidden dialog lets the key fall through to later checks.
        /// </summary>
        public bool Execute()
        {
            if (mono != null && CheckParentActive(mono.transform))
            {
                if (parm1 != null || parmo1 != null)
                {
                    if (parm1 != null)
                    {
                        mono.SendMessage(mothedName, parm1);
                    }
                    else
                    {
                        mono.SendMessage(mothedName, parmo1);
                    }
                }
                else
                {
                    mono.SendMessage(mothedName);
                }
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Walks up the transform parents recursively. Reaching null past the root means no
        /// inactive object was found.
        /// </summary>
        private bool CheckParentActive(Transform root)
        {
            if (root != null)
            {
                if (root.gameObject.activeSelf)
                {
                 return   CheckParentActive(root.parent);
                }
                else
                    return false;
            }
            return true;
        }
    }

    public struct WinRecord
    {
        public UIWindowType tag;

        public HudType type;

        public string name;

        public override string ToString()
        {
            return string.Format("[WinRecord tag={0}, type={1}, name={2}]", this.tag, this.type, this.name);
        }
    }
    // for main menu
    public static List<WinRecord> cache = new List<WinRecord>();

    // 各种自定义返回事件
    public static List<WinRecordSub> cachesub = new List<WinRecordSub>();

    public static void Open(UIBaseWindow hud)
    {
        WinRecord item;
        item = new WinRecord();
        item.tag = hud.windowData.windowType;
        item.type = hud.GetID;
        item.name = hud.windowData.HudName;
        cache.Add(item);
    }

    /// <summary>
    /// Drops every record of this window type, scanning from the end so RemoveAt does not shift
    /// entries still to be checked.
    /// </summary>
    public static void Remove(HudType type)
    {
        bool removed = false;
        int len = cache.Count;
        for (int i = len - 1; i > -1; i--)
        {
            if (cache[i].type == type)
            {
                cache.RemoveAt(i);
                removed = true;
            }
        }

        if (removed)
        {
            int lenSub = cachesub.Count;
            int subcount = 0;
            // RemoveAt moves the next handler into the current slot, so subcount advances only
            // when nothing was removed; otherwise lenSub shrinks.
            while (subcount < lenSub)
            {
                if (cachesub[subcount].parent == 0 ||
                    cachesub[subcount].parent == type)
                {
                    cachesub.RemoveAt(subcount);
                    lenSub--;
                }
                else
                {
                    subcount++;
                }
            }
            cachesub.Clear();
        }
    }

    /// <summary>
    /// Both the window kind and the ID must match, so a record with the same ID under another
    /// window type is kept.
    /// </summary>
    public static void Remove(UIBaseWindow hud)
    {
        bool removed = false;
        int len = cache.Count;
        for (int i = len - 1; i > -1; i--)
        {
            if (cache[i].tag == hud.windowData.windowType)
            {
                if (cache[i].type == hud.GetID)
                {
                    cache.RemoveAt(i);
                    removed = true;
                }
            }
        }

        if (removed)
        {
            cachesub.Clear();
        }
    }

    public static void Execute()
    {
        // A running message guide or part guide consumes the key and nothing else happens.
        if (GuideManager.Inst != null)
        {
            if (GuideManager.Inst.GuideMsgManager != null && GuideManager.Inst.GuideMsgManager.guideData != null)
            {
                return;
            }
            else
            {
                if (GuideManager.Inst.guidePartManager.partGuideData != null)
                {
                    return;
                }
               
            }
        }

        string name = Application.loadedLevelName;
        // A non-network tip is closed and consumes the key; network tips are left open.
        if (TipSystem.Inst.lastTip != null && TipSystem.Inst.lastTip.type != TipType.NetTips)
        {
            Debug.Log(TipSystem.Inst.lastTip);
            TipSystem.Inst.lastTip.win.Hide();
            TipSystem.Inst.lastTip.win.Close(false);
            return;
        }

        // Only the newest handler is tried. If its object is inactive, the key passes on without
        // trying older handlers.
        if (cachesub.Count > 0)
        {
            if (cachesub[cachesub.Count-1].Execute())
            {
                return;
            }
        }

        if (UIManager.GetInstance().onReturnOtherEvt != null && UIManager.GetInstance().onReturnOtherEvt())//处理打开分享界面是其他窗口响应分享界面
        {
            return;
        }
        if (cache.Count > 0)
        {
            int len = cache.Count;
            WinRecord top = cache[len - 1];
            // In the main menu scene the top record decides. The top bar or main menu window exits
            // the game, pop-ups other than the four listed match windows are hidden, and anything
            // else goes back through MainEscapeReturn.
            if (name.Equals("MainMenu"))
            {
                if (top.type == HudType.Hud_TopBar)
                {// 主界面返回
                    PhonePlatformEvent.PlatformExitGame();
                }
                else if (top.type == HudType.WinMainMenu)
                {
                    PhonePlatformEvent.PlatformExitGame();
                }
                else if (top.tag == UIWindowType.PopUp)
                {
                    if (top.type != HudType.WinMatch && top.type!= HudType.WinMatchPve && top.type != HudType.WinESMatch && top.type != HudType.WinQualifyingMatchingPanel)
                    {
                        UIManager.GetInstance().HideWindow(top.type);
                    }
                }
                else
                {
                    MainEscapeReturn();
                }
            }
            else
            {
                // Outside the main menu, the key acts only while the fight management window
                // exists. If settings are on top it closes them; otherwise it asks the PVP UI to
                // open them.
                UIBaseWindow fightManageWindow= UIManager.GetInstance().GetGameWindow(HudType.winFightUIManage);
                if (fightManageWindow!= null)
                {
                    if (top.type == HudType.WinSetting)
                    {
                        UIManager.GetInstance().GetGameWindow(HudType.WinSetting).SendMessage("OnClose");
                    }
                    else
                    {
                        if (PhotonTool.pvp.uibase != null)
                        {
                            PhotonTool.pvp.uibase.SendMessage("OpenWinSetting", PhotonTool.pvp.uibase.btnSetting);
                        }
                    }
                }
            }
        }
        else
        {
            // With no window records, only these three scenes react. On ApplicationInit an open
            // server list is closed; otherwise the game exits.
            if (name.Equals("LoginScence") || name.Equals("ApplicationInit")
                 || name.Equals("LandAndCreateRole"))
            {
                if (name.Equals("ApplicationInit")
                  && AppStart.AppStartManager.Inst.login.ServerLst.gameObject.activeSelf)
                {
                    AppStart.AppStartManager.Inst.login.ServerLst.SendMessage("OnClose");
                }
                else
                {
                    PhonePlatformEvent.PlatformExitGame();
                }
            }
        }
    }

    // 处理提示框返回
    public static void OpenSub(MonoBehaviour mono, string mothedName, UnityEngine.Object param1 = null, object param2 = null, HudType parent = HudType.WindowID_Invaild)
    {
        // Handlers stack up, and Execute only tries the one added last.
        WinRecordSub item;
        item = new WinRecordSub();
        item.mono = mono;
        item.parent = parent;
        item.mothedName = mothedName;
        item.parm1 = param1;
        item.parmo1 = param2;
        cachesub.Add(item);
    }

    /// <summary>
    /// Removes every handler registered for this component, scanning backwards so indices stay
    /// valid.
    /// </summary>
    public static void RemoveSub(MonoBehaviour mono)
    {
        int len = cachesub.Count;
        for (int i = len - 1; i > -1; i--)
        {
            if (cachesub[i].mono == mono)
            {
                cachesub.RemoveAt(i);
            }
        }
    }

    public static void Receive()
    {
        PhonePlatformEvent.PlatformExitGame();
    }

    public static void Clear()
    {
        cache.Clear();
        cachesub.Clear();
    }

    /// <summary>
    /// Shows the default UI model again, then the UI manager returns to its previous window.
    /// </summary>
    private static void MainEscapeReturn()
    {
        if (UIModelManager.Instance != null)
        {
            UIModelManager.Instance.SetModelActive(true);
            UIModelManager.Instance.DefaultModel();
        }
        UIManager.GetInstance().ReturnWindow();
    }

}
