using UnityEngine;

/// <summary>
/// Hosts the VIP window, which is made up of the info, details and notice controllers, and exposes
/// itself as a static instance that those controllers use to reach each other. Awake-time setup
/// registers the window, sets it to hide other windows with a texture background, and records the
/// instance. Showing the window hides UI models and initializes the info controller, which in turn
/// fills the details. GoTo opens the details at a level given as the second navigation parameter.
/// </summary>
public class winVip:CSUI.Core.UIBaseWindow 
{
	public VipInfoController InfoCtrl;
	public VipDetailsController DetailsCtrl;
	public WinVipNoticePanel NoticeCtrl;

	static winVip _inst;

	public static winVip Inst
	{
		get
		{
			// The instance is normally assigned in InitWindowOnAwake, and this fallback applies
			// only before that has run.
			if(_inst==null)
			{
				_inst=new winVip();
			}
			
			return _inst;

		}
	}

    public override void InitWindowOnAwake()
    {
        // Stores this object as the shared instance before base initialization, so the child
        // controllers can reach it through Inst.
        _inst = this;
        windowID = HudType.winVip;
        windowData.HudName = LanguageManager.GetText("WINVIP_HUD_NAME");
        base.InitWindowOnAwake();
        InitWindowCoreData();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        WarehouseUtility.conType = ContrastPanelType.VIP;
        windowData.showMode = CSUI.Core.UIWindowShowMode.HideOther;
        windowData.windowType = CSUI.Core.UIWindowType.Normal;
        windowData.colliderMode = CSUI.Core.UIWindowColliderMode.TextureBg;

    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        // Hides UI models while the window is open, then fills the header and details for the
        // player's current level.
        UIModelManager.Instance.SetModelActive(false);
        InfoCtrl.Init();
    }

    public override void GoTo(string[] paramss)
    {
        // The level is taken from paramss[1]. With fewer than two parameters the call does
        // nothing, and a non-numeric value makes int.Parse throw.
        if (paramss.Length < 2)
        {
            return;
        }
        int level = int.Parse(paramss[1]);
        InfoCtrl.RefreshDetailsByVip(level);
    }
}
