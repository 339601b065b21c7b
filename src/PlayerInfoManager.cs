/*
 * Runs the player-info window. On awake it hands itself to each tab button and sets its window id,
 * title and core settings; on show it enables the 3D model and places it. Start opens the first
 * tab and shows the share button only when the share switch equals 1. SelectTab matches the
 * clicked tab's type against every content panel, opening the match and closing the rest. The
 * share button waits for the end of a frame, captures most of the screen and passes the image path
 * to the platform share call.
 */
using System.Collections;
using System.Collections.Generic;
using static Announcement;
using UnityEngine;

public class PlayerInfoManager : CSUI.Core.UIBaseWindow
{
    public GameObject ShareBtn;
    public List<PlayerInfoPanelBase> ContentItems;
    public List<PlayerInfoPanelItem> TabItems;

    #region Unity lifecycle

    public override void InitWindowOnAwake()
    {
        windowID = HudType.winPerInfo;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINPERINFO_HUD_NAME);
        // Each tab gets this manager before any click reaches Invoke_Select, which calls back into
        // SelectTab.
        foreach (var item in TabItems)
        {
            item.Init(this);
        }
        // The previous window, window type and show mode are filled in before the base awake step
        // runs.
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    #endregion

    #region override methods

    protected override void InitWindowCoreData()
    {
        preWindowID = HudType.WinMainMenu;
        windowData.windowType = CSUI.Core.UIWindowType.Normal;
        windowData.showMode = CSUI.Core.UIWindowShowMode.HideOther;
        base.InitWindowCoreData();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        UIModelManager.Instance.SetModelActive(true);

        UIModelManager.Instance.ToPositionAndScale(-0.65f, 1f, 0.58f, 0.3f);
    }
    #endregion

    #region Business logic
    private void Start()
    {
        // TabItems needs at least one entry, and the first one is opened by default.
        SelectTab(TabItems[0]);
        if (GameRunningData.Instance.ShareLock == 1)
        {
            ShareBtn.SetActive(true);
            UIEventListener.Get(ShareBtn).onClick = OnClickShare; 
        }
        else
        {
            ShareBtn.SetActive(false);
        }
    }

    public void OnClickShare(GameObject go)
    {
        StartCoroutine(coCaptureScreenshot());
    }

    IEnumerator coCaptureScreenshot()
    {
        // Waiting for the end of the frame lets the capture include the fully drawn UI.
        yield return new WaitForEndOfFrame();
        // The rectangle starts at (0, 0) and covers the full width and 90.625% of the height; on a
        // 1280x720 screen that is 1280 by 652.5 pixels.
        Rect rect = new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 0.90625f);
        var picturePath = UITools.CaptureScreenshot(rect);
        
            PhonePlatformEvent.PlatformShare(picturePath);
    }

    public void SelectTab(PlayerInfoPanelItem selectItem)
    {
        // The PVE archives tab only shows a coming-soon tip and leaves the open panels as they
        // are.
        if (selectItem.TabType==PlayerInfoPanelType.PveArchivesPanel)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.MAIN_TIP_COMING_SOON));
            return;
        }
        foreach (var item in ContentItems)
        {
            if (selectItem.TabType == item.TabType)
            {
                item.OpenPanel();
            }
            else
            {
                item.ClosePanel();
            }
        }
    }
    #endregion

}
