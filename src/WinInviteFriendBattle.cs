/*
 * Popup window that shows invite lists under selectable tabs. Start wires every tab item and list
 * panel to this window and selects the first tab. SelectTab then highlights the chosen tab, opens
 * every panel whose TabType matches it and closes the rest.
 */
using UnityEngine;
using System.Collections.Generic;
using CSUI.Core;

public class WinInviteFriendBattle : WinInviteBaseBattle
{
    /// <summary>
    /// Static, so one value is shared by every instance; it defaults to Normal.
    /// </summary>
    public static InviteFriendModeType mInviteFriendType = InviteFriendModeType.Normal;

    public List<InviteFriendSelectItem> TabItems;
    public List<InviteFriendBattleListPanel> ListPanels;


    public override void InitWindowOnAwake()
    {
        this.windowID = HudType.WinInviteFriend;
        base.InitWindowOnAwake();
        this.InitWindowCoreData();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        this.windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        this.windowData.TxbgName = string.Empty;
        this.windowData.showMode = CSUI.Core.UIWindowShowMode.DoNothing;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
    }

    void Start()
    {
        ////设置item的高
        LoopScrollView.CellHeight = 95;
        // Tabs and panels must be initialised before the first SelectTab, since it calls Select
        // and OpenPanel on them, and TabItems must hold at least one tab.
        foreach (InviteFriendSelectItem temp in TabItems)
        {
            temp.Init(this);
        }
        foreach (InviteFriendBattleListPanel temp in ListPanels)
        {
            temp.Init(this);
        }

       
        ////选择第一个选项页签
        SelectTab(TabItems[0]);
    }

    public void SelectTab(InviteFriendSelectItem selectItem)
    {
        foreach (InviteFriendSelectItem temp in TabItems)
        {
            if (selectItem == temp)
            {
                temp.Select();
            }
            else
            {
                temp.UnSelect();
            }
        }


        // Panels are matched by TabType, so several panels with the same type would all open
        // together.
        foreach (InviteFriendBattleListPanel temp2 in ListPanels)
        {
            if (temp2.TabType == selectItem.TabType)
            {
                temp2.OpenPanel();
            }
            else
            {
                temp2.ClosePanel();
            }
        }
    }

}
