/*
 * Mail window that other code reaches through the static Instance; it holds the MailSystem and
 * MailDetails panels. Awake setup assigns the window ID, the title and the background texture
 * before the base setup runs. It then applies hide-other, normal-window mode, and each time the
 * window is shown the scene models are hidden.
 */
using UnityEngine;
using CSUI.Core;

public class WinMail : UIBaseWindow
{
    private static WinMail _instance;
    public MailSystem MailSystem;
    public MailDetails MailDetails;
    public static WinMail Instance
    {
        get
        {
            if (_instance == null)
            {
                // Look up the scene instance in case Start has not run yet; Start
                // also assigns it.
                _instance = FindObjectOfType<WinMail>();
            }
            return _instance;
        }
    }
    public override void InitWindowOnAwake()
    {
        windowID = HudType.winMail;
        windowData.HudName = LanguageManager.GetText("WINMAIL_HUD_NAME");
        windowData.TxbgName = "Txus/UITexs/modes_Guild";
        base.InitWindowOnAwake();
        InitWindowCoreData();
    }
    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.windowType = UIWindowType.Normal;
    }
    public override void ShowWindow()
    {
        base.ShowWindow();
        UIModelManager.Instance.SetModelActive(false);
    }
    void Start()
    {
        _instance = this;
    }
}
