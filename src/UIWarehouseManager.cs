/*
 * Builds and runs the warehouse window. On awake it creates a normal root and a pop-up root under
 * its own transform, places the right-hand list panel and a loaded weapons panel under the normal
 * root, and wires the two team buttons. Choosing an item in the list panel reaches ShowPopRoot,
 * which hides the normal root and shows a details panel that is loaded on first use. The details
 * panel's callback returns through ShowNormalRoot, which swaps the roots back and refreshes both
 * panels.
 */
using UnityEngine;
using System;
using CSUI.Core;
public class UIWarehouseManager : UIBaseWindow
{
	#region 根节点
	[NonSerialized]
	public Transform UINormalWindowRoot;
	[NonSerialized]
	public Transform UIPopUpWindowRoot;
	#endregion
	
	private WeaponsPanel weaponsPanel;//武器面板
	/// <summary>
	/// Details panel under the pop-up root; either ShowPopRoot overload loads it on first use, and
	/// later calls reuse it.
	/// </summary>
	private UIDetailsPanel UIDetailsPanel;
	public UIWarehouseRightPanel warePanel;
	public GameObject leftBtn;
	public GameObject rightBtn;
	public UIWarehouseManager()
	{
	}
	#region 父类方法重写
	/// <summary>
	/// windowID is set before anything else, and the base awake runs last, after the roots, window
	/// data and button events are in place.
	/// </summary>
	public override void InitWindowOnAwake()
	{
		windowID = HudType.NewWinWarehouse;
		InitwinData();
		InitWindowCoreData();
		InitEvent();
		base.InitWindowOnAwake();
	}
	
	/// <summary>
	/// conType is a shared static whose default is SHOPTYPE; this switches it to the warehouse type
	/// for every later reader.
	/// </summary>
	protected override void InitWindowCoreData()
	{
		preWindowID = HudType.WinMainMenu;
		windowData.showMode = UIWindowShowMode.HideOther;
		windowData.HudName = LanguageManager.GetText( LanguageKey.WINUAV_TIP_UAVACCESS_TITLE_11 );		
		windowData.colliderMode = UIWindowColliderMode.TextureBg;
		base.InitWindowCoreData ();
		WarehouseUtility.conType = ContrastPanelType.WAREHOUNSETYPE;
		leftBtn.SetActive(true);
		rightBtn.SetActive(true);
	}
	/// <summary>
	/// After the base shows the window, the shared model is moved to this window's position and
	/// scale and made visible.
	/// </summary>
	public override void ShowWindow()
	{
		base.ShowWindow();
		UIModelManager.Instance.ToPositionAndScale(-0.6f,0.04f,1,0.3f);
		UIModelManager.Instance.SetModelActive(true);
	}
	#endregion

    /// <summary>
    /// Subscribes in Start and releases in OnDestroy, so NotifyItemClick hears equip clicks for the
    /// window's whole life, not only while it is shown.
    /// </summary>
    void Start()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<CSEquipData>(WarehouseMsg.EquipClick.ToString(), NotifyItemClick);
		//判断是否执行引导
		GuideManager.Inst.guidePartManager.OnWarehouseGuide();
    }
    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<CSEquipData>(WarehouseMsg.EquipClick.ToString(), NotifyItemClick);
    }

    private void InitwinData()
    {
       
        if (UINormalWindowRoot == null)
        {
            UINormalWindowRoot = new GameObject("UINormalWindowRoot").transform;
            GameUtility.AddChildToTarget(transform, UINormalWindowRoot);
            GameUtility.ChangeChildLayer(UINormalWindowRoot, gameObject.layer);
        }
        if (UIPopUpWindowRoot == null)
        {
            UIPopUpWindowRoot = new GameObject("UIPopUpWindowRoot").transform;
            GameUtility.AddChildToTarget(transform, UIPopUpWindowRoot);
            GameUtility.ChangeChildLayer(UIPopUpWindowRoot, gameObject.layer);
        }
        if (warePanel != null)
        {
            // Reparenting puts the list panel under the normal root, so hiding that root hides the
            // panel too. Its item choice resolves to the ShowPopRoot(CSDataBase) overload.
            warePanel.transform.parent = UINormalWindowRoot.transform;
            GameUtility.ChangeChildLayer(UINormalWindowRoot, warePanel.gameObject.layer);
            warePanel.onCallback = ShowPopRoot;
        }
        if (weaponsPanel == null)
        {
            GameObject obj = WeaponsPanel.Load(UINormalWindowRoot);

            if (obj != null)
            {
                weaponsPanel = obj.GetComponent<WeaponsPanel>();
            }
            GameUtility.ChangeChildLayer(UINormalWindowRoot, weaponsPanel.gameObject.layer);
        }
    }

    void InitEvent()
    {
        // Both buttons toggle the model's team through ChangeTeam.
        UIEventListener.Get(leftBtn).onClick = (GameObject a) =>
        {
            ChangeTeam();
        };
        UIEventListener.Get(rightBtn).onClick = (GameObject a) =>
            {
                ChangeTeam();
            };

    }

    /// <summary>
    /// A null data still loads the panel but leaves the screen unchanged.
    /// </summary>
    private void ShowPopRoot(CSDataBase data)
    {
        if (UIDetailsPanel == null)
        {
            GameObject obj = UIDetailsPanel.Load(UIPopUpWindowRoot);
            if (obj != null)
            {
                UIDetailsPanel = obj.GetComponent<UIDetailsPanel>();
                UIDetailsPanel.onCallback = ShowNormalRoot;
                GameUtility.ChangeChildLayer(UIPopUpWindowRoot, UIDetailsPanel.gameObject.layer);
            }
        }

        if (data != null)
        {
            UINormalWindowRoot.gameObject.SetActive(false);
            UIPopUpWindowRoot.gameObject.SetActive(true);
            UIDetailsPanel.gameObject.SetActive(true);
            UIDetailsPanel.InitBaseData(data);
            CSEquipData tmpEquip = data as CSEquipData;
            // tmpEquip is null when data is not a CSEquipData, and such items leave the team
            // buttons as they are.
            if (tmpEquip != null && tmpEquip.type == CUSTOMTYPE.UAV)
            {
                leftBtn.SetActive(false);
                rightBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Public variant for Uibase data: it swaps the roots the same way, but calls InitUibase and
    /// never hides the team buttons.
    /// </summary>
    public void ShowPopRoot(Uibase uibase)
    {
        if (UIDetailsPanel == null)
        {
            GameObject obj = UIDetailsPanel.Load(UIPopUpWindowRoot);
            if (obj != null)
            {
                UIDetailsPanel= obj.GetComponent<UIDetailsPanel>();
                UIDetailsPanel.onCallback = ShowNormalRoot;
                GameUtility.ChangeChildLayer(UIPopUpWindowRoot, UIDetailsPanel.gameObject.layer);
            }
        }
        if (uibase != null)
        {
            UINormalWindowRoot.gameObject.SetActive(false);
            UIPopUpWindowRoot.gameObject.SetActive(true);
            UIDetailsPanel.gameObject.SetActive(true);
            UIDetailsPanel.InitUibase(uibase);
        }       
    }
    
    /// <summary>
    /// Restores the normal root, refreshes the weapons and list panels, and re-shows the team
    /// buttons that a UAV item may have hidden.
    /// </summary>
    private void ShowNormalRoot()
    {
        UINormalWindowRoot.gameObject.SetActive(true);
        UIPopUpWindowRoot.gameObject.SetActive(false);
        weaponsPanel.InitAllData();
        warePanel.InitWinData();
        leftBtn.SetActive(true);
        rightBtn.SetActive(true);
        UIManager.GetInstance().SetUITxuBackgroundDeful();
        UIModelManager.Instance.SetModelActive(true);
    }

    /// <summary>
    /// Sends the clicked equip together with the slot that weaponsPanel gives for it; the
    /// NetSendGunGroupData object is created and not kept. A null item sends nothing.
    /// </summary>
    void NotifyItemClick(CSEquipData data)
    {
        if (data != null)
        {
            int pos = 0;
            pos = weaponsPanel.GetPos(data);
            new NetSendGunGroupData(pos, data.ServerId);                        
        }
    }

    private void ChangeTeam()
    {
        UIModelManager.Instance.ChangeTeamType();
    }

}
