/*
 * Provides a popup card window holding three card items, with a show mode that does nothing to the
 * other windows. Start wires the close button, loads the banner texture and listens for task data
 * updates. Each update refreshes whichever card items are assigned.
 */
using UnityEngine;
using CSUI.Core;
using Broadcast;

public class WinSELMELIN : UIBaseWindow
{
    public GameObject CloseButton;


    public UITexture texture;
    public MonthCardItem Month;//月卡 
    public MonthCardItem HalfYear;//半年卡
    public MonthCardItem Permanent;//永久卡

    /// <summary>
    /// UIMainDriver.OnCloseHudType checks this flag when the recharge, mail or friend window
    /// closes. It then clears the flag and reopens the main menu and top bar.
    /// </summary>
    public static bool isWinSELMELINOpenUI = false;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinSELMELIN;
        // Here the core data is set before the base awake runs, the reverse of UIMainMenu.
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        windowData.windowType = UIWindowType.PopUp;
        windowData.showMode = UIWindowShowMode.DoNothing;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
    }

    void Start()
    {
        if(CloseButton != null)
        UIEventListener.Get(CloseButton).onClick = CloseButtonOnClick;

        if(texture != null)
            texture.mainTexture = (Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, "activity_month");

        // The listener is added once in Start and removed in OnDestroy, so the cards keep
        // refreshing while the window is hidden.
        BroadcastMsg.Instance.AddListener(MSG_TASK.UPDATE_TASK_DATA.ToString(),OnRefreshData);

        RefreshBtnState();
    }

    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener(MSG_TASK.UPDATE_TASK_DATA.ToString(),OnRefreshData);
    }

    public void OnRefreshData()
    {
        RefreshBtnState();
    }

    void Update()
    {
        
    }

    private void RefreshBtnState()
    {
        if(Month != null)
        Month.RefreshMonth();
        if (HalfYear != null)
        HalfYear.RefreshHalfYear();
        if (Permanent!=null)
        Permanent.RefreshPermanent();


    }

    void CloseButtonOnClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(HudType.WinSELMELIN);
    }
}
