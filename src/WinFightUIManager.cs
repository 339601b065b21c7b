/*
 * Fight HUD window. Showing it sets it as the static instance, loads UI defaults for the local
 * player, attaches the HP manager, the global broadcast and a UIPVPController, and starts ping. It
 * ticks the controller every frame and maps custom-UI editing to the controller's open and close
 * window calls. Hiding destroys the GameObject, and OnDestroy releases its event and the
 * controller's subscriptions.
 */
using System;
using UnityEngine;
using CSUI.Core;
using Combat.Controller;
using Logic;

using Fighting;

public class WinFightUIManager : UIBaseWindow
{
    static WinFightUIManager mInst;
    public static WinFightUIManager Inst { get { return mInst; } }
    private Fighting.FightTriggerEvent triggerEvent;

    [System.NonSerialized]
    public UICamera uicamera;

    public GameObject ctrlRoot;
    [System.NonSerialized]
    public PlayerHpManager hpMgr;
    [System.NonSerialized]
    public UIPVPController pvp;

    public UIPanel mask;
    
    public override void SetBaseWindowContextData(BaseWindowContextData content)
    {
        base.SetBaseWindowContextData(content);
    }

    public override void InitWindowOnAwake()
    {
        // Window id and HideOther show mode are set before the base Awake logic runs.
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        windowID = HudType.winFightUIManage;
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.windowType = UIWindowType.Normal;
        if (UIModelManager.Instance != null)
        {
            UIModelManager.Instance.SetModelActive(false);
        }

        UnityEngine.Debug.Log("InitWindowCoreData >> ");
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        mInst = this;
        UIFight.UIDefault.Load(GameProData.Inst().player.me.playerID.ToString());
        uicamera = UIManager.GetInstance().UIRoot.GetComponentInChildren<UICamera>();

        hpMgr = PlayerHpManager.Load(gameObject).GetComponent<PlayerHpManager>();

        // Turns off only the mask, before the controller is created.
        Hide();
        pvp = new UIPVPController();
        // The window's own GameObject becomes the controller root; null means no init callback.
        pvp.Init(gameObject, ctrlRoot, null);

        EventNotify.Add<bool>((ushort)EventDefineing.CustomUIEditing, CustomUIEditing);

        UIFightGlobalBroadcast fgb = UIFightGlobalBroadcast.Load(gameObject).GetComponent<UIFightGlobalBroadcast>();
        fgb.Init();

        EventNotify.Broadcastmsg(EventDefineing.StartPing);
    }

    public override void HideWindow(System.Action action = null)
    {
        base.HideWindow(action);
        // Destroying the window triggers OnDestroy, which releases the editing event and clears
        // the controller.
        Destroy(gameObject);
    }

    void Update()
    {
        if (pvp != null)
        {
            pvp.OnUpdate();
        }
    }

    void OnDestroy()
    {
        EventNotify.Release<bool>((ushort)EventDefineing.CustomUIEditing, CustomUIEditing);
        if (pvp != null)
        {
            pvp.Clear();
        }
    }

    public void Hide()
    {
        mask.gameObject.SetActive(false);
    }

    void CustomUIEditing(bool editing)
    {
        if (pvp != null)
        {
            // Editing is handled like an overlay window: controls hide while editing and come back
            // through OnCloseOtherWin's state rules afterwards.
            if (editing)
            {
                pvp.OnOpenOtherWin();
            }
            else
            {
                pvp.OnCloseOtherWin();
            }
        }
    }

}
