/*
 * Window that hosts the single and team qualifying screens. Setup records its window id, the main
 * menu as the previous window, hide-other show mode and a texture background collider, and
 * publishes the window in the static Inst. Before destruction it sends leave messages unless a
 * game has started, clears both StartGame flags and hides the warehouse pop-up.
 */
using System;
using CSUI.Core;
using UnityEngine;

public class WinQualifyingRoot : UIBaseWindow
{
    public WinQualifying winSin;
    public WinQualifying winTeam;
    public TextureResourceLoad BG;
    public static WinQualifyingRoot Inst;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinQulifyingRoot;
        preWindowID = HudType.WinMainMenu;
        windowData.HudName = LanguageManager.GetText("WINQUALIFYING_WIN_NAME");
        base.InitWindowOnAwake();
        this.InitWindowCoreData();
    }

    protected override void BeforeDestroyWindow()
    {
        // Leaves the team room only when no team game has started and the local player is found
        // among the room members.
        if (!ProxyQualifyingTeam.Instance.StartGame && ProxyQualifyingTeam.Instance.FindRoomMemData(GameProData.Inst().player.me.playerID) != null)
        {
            new NetSendQTeamLeaveRoom();
        }
        // Leaves the qualifying team only when no single-qualifying game has started.
        if (!ProxyQualifying.Instance.StartGame)
        {
            new NetSendLeaveQualifyingTeam();
        }
        // The flags are reset after the checks above, so a started game suppresses the leave
        // messages only for this close.
        ProxyQualifying.Instance.StartGame = false;
        ProxyQualifyingTeam.Instance.StartGame = false;
        UIManager.GetInstance().HideWindow(HudType.WinWarehousePop);
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        this.preWindowID = HudType.WinMainMenu;
        this.windowData.showMode = UIWindowShowMode.HideOther;
        this.windowData.colliderMode = UIWindowColliderMode.TextureBg;
        this.windowData.TxbgName = string.Empty;
        Inst = this;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        if (UIModelManager.Instance != null)
        {
            // Hides the UI models while this window is shown, when a model manager exists.
            UIModelManager.Instance.SetModelActive(false);
        }
    }

    public override void HideWindow(Action action)
    {
        Debug.Log("[ HideWindow ] >>>" + UIManager.GetInstance().WilType);
        base.HideWindow(action);
    }
}
