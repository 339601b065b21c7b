/*
 * Popup window that hosts the matchmaking flow, switching between a matching panel and a
 * match-success panel according to server replies and room state. Instance creates the window
 * through UIManager on first access, while IsVisibleStatic only checks an instance that already
 * exists. On core init and before every StartMatch, the mode id and map id are reread from
 * CreateAndFastJoinManager and passed to both panels, which then start closed. The success
 * callbacks clear MatchPanel.BanMarching and then refresh or close the panel; the failure
 * callbacks do nothing.
 */
using UnityEngine;
using CSUI.Core;
public class WinMatch : UIBaseWindow
{
    public MatchingPanel MatchPanel;
    public MatchSuccessPanel MatchSuccessPanel;

    /// <summary>
    /// These hold the values last passed to the panels. Each is 0 when its TryParse in Init()
    /// failed.
    /// </summary>
    private ushort _modeId;
    private ushort _mapId;
    private byte _isJustStart;
    private bool EventInit;

    private static WinMatch _instance;
    /// <summary>
    /// Lazily shows the window so that its script exists, then caches it. Callers therefore open
    /// the window as a side effect of first access.
    /// </summary>
    public static WinMatch Instance
    {
        get
        {
            if (_instance == null)
            {
                UIManager.GetInstance().ShowWindow(HudType.WinMatch);
                WinMatch w = UIManager.GetInstance().GetGameWindowScript<WinMatch>(HudType.WinMatch);
                _instance = w;
            }
            return _instance;
        }
    }

    public override void InitWindowOnAwake()
    {
        // Core data, including the panel init, is set up before the base awake logic runs.
        windowID = HudType.WinMatch;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }

    protected override void InitWindowCoreData()
    {
        _instance = this;
        base.InitWindowCoreData();
        windowData.windowType = UIWindowType.PopUp;
        Init();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        // UI models are hidden while this window is shown.
        UIModelManager.Instance.SetModelActive(false);
    }

    public void Init()
    {
        ushort tempModeId = 0;
        ushort tempMapId = 0;
        // A non-empty ModeName takes priority over GameMode. A failed TryParse sets its out value
        // to 0, so an unknown mode or map reaches the panels as 0.
        if (CreateAndFastJoinManager.ModeName != string.Empty)
        {
            ushort.TryParse(XmlsManager.Inst.modes.GetModeIdByModeMsg(CreateAndFastJoinManager.ModeName), out tempModeId);
        }
        else
        {
            ushort.TryParse(XmlsManager.Inst.modes.GetModeIdByModeStr(CreateAndFastJoinManager.GameMode), out tempModeId);
        }
        ushort.TryParse(CreateAndFastJoinManager.CurMapId, out tempMapId);
        Init(tempModeId, tempMapId, 0);
    }

    public void Init(ushort modeId, ushort mapId, byte isJustStart)
    {
        _instance = this;
        _modeId = modeId;
        _mapId = mapId;
        _isJustStart = isJustStart;
        // Both panels are initialised and then closed. After Init, neither shows until OpenPanel
        // or a callback opens one.
        MatchSuccessPanel.Init(this);
        MatchPanel.Init(this, _modeId, _mapId, _isJustStart);
        MatchSuccessPanel.ClosePanel();
        MatchPanel.ClosePanel();
        if (!EventInit)
        {
        }
        EventInit = true;
    }

    void Start()
    {

    }

    /// <summary>
    /// If GameProData reports matching when the window is destroyed, the match is cancelled.
    /// </summary>
    void OnDestroy()
    {
        if (EventInit)
        {

            EventInit = false;
        }
        if (GameProData.Inst().IsMatching)
        {
            MatchPanel.CancleMatch();
        }
    }

    /// <summary>
    /// Init() runs first, so the match uses the mode and map currently chosen in
    /// CreateAndFastJoinManager.
    /// </summary>
    public void StartMatch(bool bAllRandom = false)
    {
        Init();
        MatchPanel.StartMatch(bAllRandom);
    }

    public void OnMatchOperateSuccess()
    {
        gameObject.SetActive(true);
        MatchPanel.BanMarching = false;
        MatchPanel.OpenPanel();
        MatchPanel.UpdateUI();
    }

    public void OnMatchOperateFailed()
    {
    }

    public void OnCancleMatchOperateSuccess()
    {
        //退出比赛中
        MatchPanel.BanMarching = false;
        MatchPanel.UpdateUI();
        // This goes through Instance, which shows the window again if the cached reference is
        // gone.
        Instance.ClosePanel();
    }

    public void OnCancleMatchOperateFailed()
    {
    }

    public void OnGroupStartGameOperateSuccess()
    {
        // Group and GvG modes get the same handling. Any other mode leaves the panel unchanged.
        if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
        {
            MatchPanel.BanMarching = false;
            MatchPanel.UpdateUI();
        }
        else if (GameProData.Inst().FightMatchMode == FightMatchMode.GvGMode)
        {
            MatchPanel.BanMarching = false;
            MatchPanel.UpdateUI();
        }
    }

    public void OnGroupStartGameOperateFailed()
    {
    }

    public void OnCancleGroupStartGameOperateSuccess()
    {
        if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
        {
            MatchPanel.BanMarching = false;
            ClosePanel();
        }
        else if (GameProData.Inst().FightMatchMode == FightMatchMode.GvGMode)
        {
            MatchPanel.BanMarching = false;
            ClosePanel();
        }
    }

    public void OnCancleGroupStartGameOperateFailed()
    {

    }

    public void OnRoomInfoChange()
    {
        // NONE closes the window and PREPARE changes nothing. START or REAL_PLAY shows the
        // matching panel and hides the success panel.
        if (GameProData.Inst().curSelectRoom == null) { return; }
        if (GameProData.Inst().curSelectRoom.roomState == (int)ERoomState.NONE)
        {
            ClosePanel();
        }
        else if (GameProData.Inst().curSelectRoom.roomState == (int)ERoomState.PREPARE)
        {
        }
        else if (GameProData.Inst().curSelectRoom.roomState == (int)ERoomState.START
            || GameProData.Inst().curSelectRoom.roomState == (int)ERoomState.REAL_PLAY)
        {
            MatchPanel.OpenPanel();
            MatchPanel.UpdateUI();
            MatchSuccessPanel.ClosePanel();
        }
    }

    public void OpenMatchSuccessPanel()
    {
        MatchPanel.ClosePanel();
        MatchSuccessPanel.OpenPanel();
    }

    void Update()
    {

    }

    public void ClosePanel()
    {
        MatchSuccessPanel.ClosePanel();
        MatchPanel.ClosePanel();
        UIManager.GetInstance().HideWindow(HudType.WinMatch);
    }

    public void OpenPanel()
    {
        gameObject.SetActive(true);
        MatchSuccessPanel.ClosePanel();
        MatchPanel.OpenPanel();
        this.OnRoomInfoChange();
        ReceiveNotify.AddMessage(0x2c);
    }

    /// <summary>
    /// Reports only on the success panel. The window can be open on the matching panel while this
    /// returns false.
    /// </summary>
    public bool IsVisible()
    {
        return MatchSuccessPanel.gameObject.activeInHierarchy;
    }

    public static bool IsVisibleStatic()
    {
        // Unlike Instance, this never creates the window. It returns false when no instance
        // exists.
        bool ret = false;
        if (_instance != null && _instance.IsVisible())
        {
            ret = true;
        }

        return ret;
    }
}
