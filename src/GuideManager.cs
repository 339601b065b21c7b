/*
 * Drives the guide flow as a singleton that persists across scene loads. Awake keeps the first
 * instance, destroys later copies, and subscribes to the guide init, over and pass broadcasts and
 * to the click-check delegate. GUIDE_INIT sets the running flag from saved step data and
 * initialises the message manager. Update refreshes the message and part managers each frame and
 * rearms a half-second click cooldown. GUIDE_OVER and GUIDE_PASS end the guide through
 * PassStepEnd, which saves progress, hides guide icons, clears flags and releases listeners, then
 * load the main menu when in GuideScene.
 */
using UnityEngine;
using static Common;
using System.Collections.Generic;
using System.Text;

public class GuideManager : MonoBehaviour
{
    /// <summary>
    /// Seconds that must pass before another gated guide click is accepted.
    /// </summary>
    private const float CD_VALUE = 0.5f;
    [System.NonSerialized]
    public const string ADVANCED_SCENCE_NAME = "AdvancedGuideScene";

    private static GuideManager mInst;
    /// <summary>
    /// -1 means no current step; Clear resets to this value.
    /// </summary>
    private int _curGuideId = -1;
    private GuideConfig _guideData;
    private bool _isGuideRuning = false;

    [System.NonSerialized]
	public string loadedLevelName = "GuideScene";
    [System.NonSerialized]
    public int GunOrderId;
    [System.NonSerialized]
    public HudType lastOpenWin;
    public bool isGuideIng;

    private int _killNum = 1;

    private Guide.GuideMsgManager _guideMsgManager;
    private GuideScenceManager _guideScenceManager;
    private GuidePartManager _guidePartManager;
    private AdvancedGuideScenceManager _advancedGuideScenceManager;
    /// <summary>
    /// Empty means no click target. "none", set by Clear, makes any click that reaches the final
    /// check pass.
    /// </summary>
    private string _checkClickName = string.Empty;

    /// <summary>
    /// Together with _cd this forms the click cooldown. An accepted gated click clears the flag and
    /// zeroes _cd, and Update sets it again after more than 0.5 s.
    /// </summary>
    private bool _isClick = false;
    private float _cd = 0;
    private bool _isInitEnd = false;

    [System.NonSerialized]
    public bool isShowChangeGun = false;

    [System.NonSerialized]
    public bool isHaveC4 = false;
    [System.NonSerialized]
    public bool isShowGrenade = false;
    [System.NonSerialized]
    public string showMoveTip = string.Empty;
    public List<Transform> lineTarget = new List<Transform>();

    public GuideConfig guideData
    {
        get { return _guideData; }
        set { _guideData = value; }
    }

    public Guide.GuideMsgManager GuideMsgManager
    {
        get { return _guideMsgManager; }
    }

    public GuideScenceManager GuideScenceManager
    {
        get { return _guideScenceManager; }
        set { _guideScenceManager = value; }
    }

    public AdvancedGuideScenceManager AdvancedGuideScenceManager
    {
        get { return _advancedGuideScenceManager; }
        set { _advancedGuideScenceManager = value; }
    }

    public GuidePartManager guidePartManager
    {
        get { return _guidePartManager; }
        set { _guidePartManager = value; }
    }

    public int curGuideId
    {
        get { return _curGuideId; }
        set { _curGuideId = value; }
    }

    public int KillNum
    {
        get { return _killNum; }
        set { _killNum = value; }
    }

    public static GuideManager Inst
    {
        get { return mInst; }
    }

    public string CheckClickName
    {
        get { return _checkClickName; }
        set { _checkClickName = value; }
    }

    void Awake()
    {
        // A later instance destroys its GameObject; the first one survives scene loads and becomes
        // Inst.
        if(mInst != null)
        {
            Destroy(base.gameObject);
        }
        else
        {
            DontDestroyOnLoad(base.gameObject);
            mInst = this;
        }
        _guidePartManager = new GuidePartManager();
        AddListener();
    }

	void Update()
    {
        _cd += Time.deltaTime;
        // For example, with gated clicks 0.3 s apart, the second is rejected because only 0.3 s
        // has accumulated.
        if (_cd > CD_VALUE && _isClick == false)
        {
            _isClick = true;
        }
        Refresh();
    }

    private void Refresh()
    {
        if (_guideMsgManager != null)
        {
            _guideMsgManager.Refresh();
        }
        if(_guidePartManager != null)
        {
            _guidePartManager.Refresh();
        }
    }

    private void AddListener()
    {
        CheckGuideTypeDelegate.OnCheckGuideType += OnCheckGuideType;
        Broadcast.BroadcastMsg.Instance.AddListener(GUIDE_MSG.GUIDE_INIT.ToString(), OnInitGuide);
        Broadcast.BroadcastMsg.Instance.AddListener(GUIDE_MSG.GUIDE_OVER.ToString(), OnOverGuide);
        Broadcast.BroadcastMsg.Instance.AddListener(GUIDE_MSG.GUIDE_PASS.ToString(), OnPassGuide);
    }

    private void ReleaseListener()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(GUIDE_MSG.GUIDE_INIT.ToString(), OnInitGuide);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(GUIDE_MSG.GUIDE_OVER.ToString(), OnOverGuide);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(GUIDE_MSG.GUIDE_PASS.ToString(), OnPassGuide);
        isHaveC4 = false;
    }

    void OnDestroy()
    {
        CheckGuideTypeDelegate.OnCheckGuideType -= OnCheckGuideType;
        OnClose();
    }
    private void OnInitGuide()
    {
        if (_isInitEnd)
        {
            return;
        }
        // The running flag is computed before the message manager is initialised.
        SetGuideRuning();

        // An existing message manager is reused rather than replaced.
        if (_guideMsgManager == null)
        {
            _guideMsgManager = new Guide.GuideMsgManager();
        }
        _guideMsgManager.Init(this);
    }

    /// <summary>
    /// Over and pass differ only in the isJumpStep flag given to PassStepEnd, which changes which
    /// step is saved.
    /// </summary>
    private void OnOverGuide()
    {
        PassStepEnd(false);
		if(IsGuideScene())
		{
            PhonePlatformEvent.PlatformTKCustomEvent(PlatformTKCustomEvent.PassGuide);
			GameRunningData.Instance.LoadLevelAsync("BattleToMainMenu");
		}
    }
    private void OnPassGuide()
    {
        Debug.Log("OnPassGuide////");
        PassStepEnd(true);
		if(IsGuideScene())
		{
            PhonePlatformEvent.PlatformTKCustomEvent(PlatformTKCustomEvent.PassGuide);
			GameRunningData.Instance.LoadLevelAsync("BattleToMainMenu");
		}
    }

    public void SetGuideRuning()
    {
        // The guide runs only while the forced step is below the end step, e.g. 5 < 10 runs and 10
        // does not.
        if (GameProData.Inst().gameStepData.compelGuideStep < GameProData.Inst().gameStepData.guideEndStep)
		{
			_isGuideRuning = true;
		}
		else
		{
			_isGuideRuning = false;
		}
    }

    public void RunCurStepByMainScene()
    {
    }


    public void RunStepEndByGuideData()
    {
        // Before/after steps never end here. Click steps, and steps whose des is "1", end by
        // broadcasting GUIDE_STEP_END.
        if (IsGuideRuning() && _guideMsgManager.guideData.behaviourType != (int)BehaviourTypeEnum.BEFORE_AFTER_BEHAVIOUR)
        {
            if (_guideMsgManager.guideData.behaviourType == (int)BehaviourTypeEnum.CLICK_BEHAVIOUR || _guideMsgManager.guideData.des == "1")
            {
                RunStepEnd();
            }
        }
    }

    public void RunStepEnd()
    {
        Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_STEP_END.ToString());
    }

    /// <summary>
    /// _checkClickName becomes "none" so later gated clicks pass the final check.
    /// </summary>
    public void Clear()
    {
        if (_guideMsgManager != null)
        {
            _guideMsgManager.OnClear();
        }
        _guideMsgManager = null;
        guideData = null;
        _curGuideId = -1;
        _checkClickName = "none";
    }

    private void OnClose()
    {
        GuideClientManager.Instance.RemoveGuideIcon();
        ReleaseListener();
    }

    /// <summary>
    /// Dereferences _guideMsgManager at once, so it must exist, as OnInitGuide ensures.
    /// </summary>
    public void PassStepEnd(bool isJumpStep = false)
    {
        _guideMsgManager.isShowSignView = true;
        _guideMsgManager.OnDestroy();
		// The end step becomes the current id and is reported to the platform as "<step>|1" unless
		// the end step is 1000.
		_curGuideId = GameProData.Inst().gameStepData.guideEndStep;
        GameProData.Inst().gameStepData.IsPassGuide = true;

        //PhoneSDK Api
        if (GameProData.Inst().gameStepData.guideEndStep != 1000)
        {
            Debug.Log("GameProData.Inst().gameStepData.guideEndStep=" + GameProData.Inst().gameStepData.guideEndStep);
            StringBuilder sb = new StringBuilder();
            sb.Append(_curGuideId);
            sb.Append("|");
            sb.Append("1");
            PhonePlatformEvent.PlatformSendToSDKDot("event_xsyd", sb.ToString());
        }

        Debug.Log("PassStepEnd  _==" + _curGuideId);
        List<Transform> list = GameProData.Inst().guideIconList;
        Transform go = null;
        // Every guide icon is deactivated; null entries are skipped.
        for (int i = 0; i < list.Count; i++)
        {
            go = list[i] as Transform;
            if (go != null)
            {
                go.gameObject.SetActive(false);
            }
        }

        isGuideIng = false;

        // A finished guide saves the final step; a skipped one saves the step it was on as the
        // skipped step, and the final step as reached.
        if (isJumpStep == false)
        {
            GameProData.Inst().gameStepData.UpdateCurrSaveNode(GameProData.Inst().gameStepData.guideEndStep, false);
        }
        else
        {
            GameProData.Inst().gameStepData.UpdateCurrSaveNode(GameProData.Inst().gameStepData.compelGuideStep, isJumpStep);
        }

        GTool.StopGuideSoundByName();
        // The forced step now equals the end step, so a later SetGuideRuning sets the running flag
        // to false.
        GameProData.Inst().gameStepData.compelGuideStep = GameProData.Inst().gameStepData.guideEndStep;
        _isGuideRuning = false;
        isGuideIng = false;
        _checkClickName = string.Empty;

        Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_MAIN_MENU_EFFECT.ToString());
        // Removes the guide icon and the three broadcast listeners; the click delegate stays
        // subscribed until OnDestroy.
        OnClose();
    }
    /// <summary>
    /// 检测指引点击
    /// </summary>
    /// <param name="go"></param>
    /// <param name="funcName"></param>
    /// <param name="obj"></param>
    /// <returns>true:符合指引点击， false:不符合指引点击</returns>
    public bool OnCheckGuideType(GameObject go, string funcName, object obj)
    {
        // During a running guide, this branch only refreshes the expected click name and then
        // falls through to the shared checks below.
        if (IsGuideRuning())
        {
            if (_guideMsgManager != null && _guideMsgManager.guideData != null)
            {
                _checkClickName = _guideMsgManager.guideData.clickName;
            }
        }
        else if (IsAdvancedGuideScene())
        {

            // In the advanced scene, the settings, close and exit buttons are always allowed.
            if (go.name == "BtnSetting" || go.name == "CloseButton" || go.name == "ExitGameBtn")
            {
                return true;
            }
            // Only winGuideTalk reaches the inner test, so that name passes.
            if (go.name == "winGuideTalk")
            {
                if (go.name == "winGuideTalk" || go.name == "winGuideTalkByPlot" || go.name == "CancelBtn" || go.name == "OkBtn" || go.name == "OKButton" || (go.name == "CloseButton" && go.transform.root.name == "TipsSystem") || (go.name == "OKButton" && go.transform.root.name == "TipsSystem"))
                {
                    return true;
                }
            }

            if (guidePartManager.partGuideData != null) 
            {
                // For patch or move-and-attack part steps, clickName is a comma list, e.g.
                // "BtnA,BtnB" accepts BtnB. A match ends the part with GUIDE_PART_END, and any
                // other click is rejected.
                if (guidePartManager.partGuideData.behaviourType == (int)BehaviourTypeEnum.TRIGGER_ACAPATCH_BEHAVIOUR
                    || guidePartManager.partGuideData.behaviourType == (int)BehaviourTypeEnum.TRIGGER_MoveAndAttackActivePath_BEHAVIOUR)
                {
                    string[] clickNames = guidePartManager.partGuideData.clickName.Split(',');
                    List<string> newClickNames = new List<string>(clickNames);
                    if (newClickNames.Contains(go.name))
                    {
                        Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
                        return true;
                    }
                    return false;
                }
            }
            
            // With no part data, or a part that is not a patch trigger, the click is allowed.
            if(guidePartManager.partGuideData == null || guidePartManager.partGuideData.behaviourType != (int)BehaviourTypeEnum.TRIGGER_ACAPATCH_BEHAVIOUR )
            {
                return true;
            }

        }
        else
        {
           
            // Outside the guide and the advanced scene, a patch part step accepts only an exact
            // name match. Every other click is allowed.
            if (Inst.guidePartManager.partGuideData != null && Inst.guidePartManager.partGuideData.behaviourType == (int)BehaviourTypeEnum.TRIGGER_ACAPATCH_BEHAVIOUR)
            {
                if (Inst.guidePartManager.partGuideData.clickName == go.name)
                {
                    Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
                     return true;
                }
                return false;
            }
            
            if (_checkClickName == string.Empty)
            {
                return true;
            }
            return true;
        }

        // Only a running guide reaches here, since the other two branches return in every case.
        // The shoot button passes unless the step is waiting for it.
        if (go.name == "BtnShoot" && _checkClickName != "BtnShoot")
        {
            return true;
        }
        
        // Clicks pass while a tip window that is not a guide tip is open.
        if (TipSystem.Inst.lastTip != null && TipSystem.Inst.lastTip.win != null && TipSystem.Inst.lastTip.type != TipType.GUIDE)
        {
            return true;
        }
        // A click within the cooldown is rejected; an accepted one consumes the cooldown.
        if (_isClick)
        {
            _isClick = false;
            _cd = 0;
        }
        else
        {
            return false;
        }
        // After the cooldown, "none" accepts any object; otherwise GuideTool matches the click
        // against the expected name.
        if (_checkClickName == "none")
        {
            return true;
        }
        return Guide.Part.GuideTool.OnCheckGuideType(go, funcName, _checkClickName);
    }

    public bool IsGuideScene()
    {
        return Application.loadedLevelName == "GuideScene";
    }

    public bool IsAdvancedGuideScene()
    {
        return Application.loadedLevelName == ADVANCED_SCENCE_NAME;
    }

    public bool IsGuideRuning()
    {
        // Both flags must be true. In this class isGuideIng is only cleared, in PassStepEnd.
        return _isGuideRuning && isGuideIng;
    }

    public bool IsOnlyMoveByBeforeAndAfter()
    {
        // Requires the message manager to exist.
        return _guideMsgManager.isOnlyMoveByBeforeAndAfter;
    }

}
