/*
 * Provides the fixed top bar window that owns the return button, the background music and the
 * switch between the nested-panel header and the VIP info. The return button first lets
 * UIManager.onReturnOtherEvt consume the press and falls back to ReturnWindow. The driver calls
 * SetNestPanelDisplay as other windows open.
 */
using UnityEngine;
using CSUI.Core;
using Broadcast;

public class UITopBar : UIBaseWindow
{
    AudioSource BgMusic;

    #region recuid component

    public GameObject ReturnPanelObj;
    public GameObject btnReturn;
    public GameObject VipInfoObj;
    public GameObject GooglePlayBtn;
    public GameObject gamecenter;
    #endregion
    public MainMenuLeftTopPanel ltPanel;
    public delegate bool OnReturnOtherHandler();
    public static OnReturnOtherHandler OnReturnOtherEvent = null;

    override public void InitWindowOnAwake()
    {
        windowID = HudType.Hud_TopBar;
        windowData.windowType = UIWindowType.Fixed;
        base.InitWindowOnAwake();

        // If the UIManager return hook is set and returns true, the press is handled there and the
        // window stack is not popped.
        UIEventListener.Get(btnReturn).onClick = (GameObject a) =>
         {

             if (UIManager.GetInstance().onReturnOtherEvt!=null && UIManager.GetInstance().onReturnOtherEvt())
             {
                 return;
             }

             UIManager.GetInstance().ReturnWindow();
         };
    }

    public UILabel CurPanelNameLbl;
    public override void ShowWindow()
    {
        base.ShowWindow();

        // Every show starts in the non-nested state, with VIP info visible and the return panel
        // hidden.
        SetNestPanelDisplay(false);

        if (gamecenter != null)
        {
            UIEventListener.Get(gamecenter).onClick = enterGameCenter;
            gamecenter.gameObject.SetActive(false);
        }

        BgMusic = transform.GetComponent<AudioSource>();
        // Music starts only when an AudioSource is on this object, and it loops the "main_normal"
        // clip.
        if (BgMusic != null)
        {
            BgMusic.clip =(AudioClip) AssetCache.Inst.LoadAsset(AssetType.AUDIO, "main_normal");
            BgMusic.loop = true;
            BgMusic.Play();
        }

        ReturnPanelObj.gameObject.SetActive(false);
        if (GooglePlayBtn != null)
        {
            GooglePlayBtn.SetActive(false);
        }
        VipInfoObj.gameObject.SetActive(true);
        ltPanel.SetVRBtnVisible(false);
    }

    /// <summary>
    /// Keeps the return panel and the VIP info mutually exclusive: exactly one of them is active
    /// after each call.
    /// </summary>
    public void SetNestPanelDisplay(bool showNestPanel)
    {
        ReturnPanelObj.gameObject.SetActive(showNestPanel);
        VipInfoObj.gameObject.SetActive(!showNestPanel);
    }
    void enterGameCenter(GameObject obj)
    {
        PhonePlatformEvent.PlatformGameCenter();
    }
}
