/*
 * Team management pop-up with tabs. Init sets the loop scroll cell height and, for a player who is
 * not team leader, removes the third and fourth tabs. It then initialises the remaining tabs with
 * this window and selects the tab at the static Index. SelectTab activates the chosen tab's window
 * and deactivates the rest; the MyTeam tab hides the scroll view and initialises its detail panel,
 * while other tabs show it and initialise a request list.
 */
using System.Collections.Generic;
using UnityEngine;
using CSUI.Core;

public class WinTeamQManager : UIBaseWindow {

    public List<TeamMgTabItem> TabItems;
    public LoopScrollView LoopScrollView;
    public UILabel NoTipsLbl;
    /// <summary>
    /// Static, so the starting tab is shared across instances; it indexes TabItems after any
    /// removal.
    /// </summary>
    public static int Index = 0;

    public WinTeamQManager()
    {
    }

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinTeamQManager;
        windowData.windowType = UIWindowType.PopUp;
        windowData.TxbgName = string.Empty;
        base.InitWindowOnAwake();
        Init();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
    }

    private void Init()
    {
        LoopScrollView.CellHeight = 95;
		if(!ProxyQualifyingTeam.Instance.IsTeamLeader(GameProData.Inst().player.me.playerID))
		{
            // Calling RemoveAt(2) twice drops the original items 2 and 3, because the old item 3
            // shifts to index 2 after the first removal. Their objects are deactivated first,
            // since removal only drops the list entry.
            TabItems[2].gameObject.SetActive(false);
            TabItems[3].gameObject.SetActive(false);
            TabItems.RemoveAt(2);
            TabItems.RemoveAt(2);
		}
        foreach (var item in TabItems)
        {
            item.Init(this);
        }
        SelectTab(TabItems[Index]);
    }

    public void SelectTab(TeamMgTabItem selectItem)
    {
        foreach (var item in TabItems)
        {
            if (selectItem == item)
            {
                item.Select();
                item.TabWin.SetActive(true);
                if (item.TabType == TeamMgTabType.MyTeam)
                {
                    if (LoopScrollView != null)
                    {
                        LoopScrollView.gameObject.SetActive(false);
                    }
                    item.TabWin.GetComponent<MyTeamDetailPanel>().Init();
                    // The no-tips label is hidden only for MyTeam; other tabs leave its state as
                    // it is here.
                    NoTipsLbl.gameObject.SetActive(false);

                }
                else
                {
                    if (LoopScrollView != null)
                    {
                        LoopScrollView.gameObject.SetActive(true);
                    }
                    item.TabWin.GetComponent<TeamQualifyingRequestList>().Init(this);
                }
            }
            else
            {
                item.UnSelect();
                item.TabWin.SetActive(false);
            }
        }
    }

    public void Invoke_ClosePanel()
    {
        Close();
    }

    public void Close()
    {
        // CustomReturnLogic runs before the window hide is requested.
        CustomReturnLogic();
        UIManager.GetInstance().HideWindow(GetID);
    }
}
