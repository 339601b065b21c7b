/*
 * A popup that walks through a guide step's pages. The step's des is split on '|' into
 * "sound,coolTime,tipIndex,iconArg" entries, and its clickPath is split on '|' into object paths,
 * paired by index. Each page finds its object, creates a guide icon on it, plays the sound, shows
 * one of six localized tips with a fresh typewriter, and sets a cooldown. Update advances on its
 * own once the cooldown has passed, and clicks can advance after one second when the cooldown is
 * nonzero. After the last page the window hides itself and calls RunStepEnd.
 */
using UnityEngine;
using System;
using Broadcast;
using CSUI.Core;

public class WinGuideTalkByPlot : UIBaseWindow
{
    public UISprite iconSp;
    public UILabel titleLabel;
    public UILabel desLabel;
    public UILabel tipLabel;
    public GameObject btnPassGuide;
    public InputPanel passGuidePanel;
    public GameObject tipShowPic;
    public GameObject btnClose;
    private TypewriterEffect _typewriterEffect;
    private string[] desArr;
    private string[] pathArr;
    private int index = 0;
    private bool _isPlayEnd = false;
    private GuideManager _guideManager;
    private float _cd;
    private int _coolTime;
    private bool _isInit;
    private bool _isClick;
    private bool _isRunNext;
    


    public override void InitWindowOnAwake()
    {
        windowID = HudType.winGuideTalkByPlot;
        windowData.windowType = UIWindowType.PopUp;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);// "跳过当前引导";
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        InitData();
    }

    //点击屏幕继续对话 点击隔离条关闭
    private void InitData()
    {
        _guideManager = GuideManager.Inst;
        //初始化按钮显示
        btnClose.SetActive(!_guideManager.isGuideIng);
        btnPassGuide.SetActive(_guideManager.isGuideIng);
        if (!_guideManager.IsGuideScene() && _guideManager.IsGuideRuning())
        {
            UISprite uiSprite = btnPassGuide.GetComponentInChildren<UISprite>();
            UILabel label = btnPassGuide.GetComponentInChildren<UILabel>();
            if (uiSprite != null) uiSprite.alpha = 1;
            if (label != null) label.alpha = 1;
        }
        tipLabel.gameObject.SetActive(false);
        
        AddEventListener();
        Init(GuideManager.Inst.GuideMsgManager.guideData);
    }



    /// <summary>
    /// _cd counts seconds on the current page. With coolTime 5, clicks work from 1 s and
    /// auto-advance fires after 5 s; with coolTime 0, clicks stay disabled and the next frame with
    /// _cd above 0 advances.
    /// </summary>
    private void Update()
    {
        if(!_isInit)
        {
            return;
        }
        //计时器
        _cd += Time.deltaTime;
        //手动设置的继续
        if(_coolTime != 0 && _cd >= 1)
        {
            _isClick = true;
        }

        //自动继续
        if(_cd > _coolTime && _isRunNext)
        {
            SetDesInfo();
        }

    }

    private void OnClick()
    {
        if (_isClick)
        {
            _isClick = false;
            SetDesInfo();
        }
    }

    void OnDestroy()
    {
    }

    private void AddEventListener()
    {
        UIEventListener.Get(btnPassGuide).onClick = OnPassGuide;
    }

    public void Init(GuideConfig vData)
    {
        desArr = vData.des.Split('|');
        // clickPath needs at least as many '|' entries as des, or pathArr[index] throws.
        pathArr = vData.clickPath.Split('|');
        SetDesInfo();
        _isInit = true;
    }
    bool SetDesInfo()
    {
        if (index >= desArr.Length)
        {
            UIManager.GetInstance().HideWindow(HudType.winGuideTalkByPlot);
            GuideManager.Inst.RunStepEnd();
            return false;
        }
        // Auto-advance stays off until the page finishes setting up, so a page rejected below
        // leaves it off.
        _isRunNext = false;
        _cd = 0;
        _coolTime = 0;
        //初始化textLabel 动画
        UnityEngine.Object.Destroy(_typewriterEffect);
        _typewriterEffect = null;

        string[] info = desArr[index].Split(',');
        string sound = info[0];
        string coolTime = info[1];

        GameObject go = GameObject.Find(pathArr[index]);

        // A path with no matching object skips the page; with _coolTime 0, the next Update moves
        // straight on.
        if (go == null)
        {
            _isRunNext = true;
            index++;
            return true;
        }
        //创建光圈
        GuideClientManager.Instance.CreateGuideIcon(go.transform, info[3]);

        int functionTip = int.Parse(info[2]);

        GTool.PlaySoundByPath(sound);




        // A tip index outside 0 to 5 gives an empty string, which has one part and is rejected.
        string[] tipInfo = GetGuideFunctionTipByIndex(functionTip).Split(':');
        if (tipInfo.Length != 3)
        {
            Debug.Log("data error");
            return false;
        }
        string spriteName = tipInfo[0];
        string title = tipInfo[1];
        string des = tipInfo[2];

        iconSp.spriteName = spriteName;
        titleLabel.text = title;
        desLabel.gameObject.SetActive(false);
        _typewriterEffect = desLabel.gameObject.AddComponent<TypewriterEffect>();
        _typewriterEffect.charsPerSecond = 7;
        desLabel.gameObject.SetActive(true);
        desLabel.text = des;

        // Parsed last, so a non-numeric cooldown throws only after the page is already displayed.
        _coolTime = int.Parse(coolTime);
        index++;
        _isRunNext = true;
        return true;
    }

    /// <summary>
    /// Maps indices 0 to 5 to the six function tips; any other value returns String.Empty.
    /// </summary>
    private String GetGuideFunctionTipByIndex(int index)
    {
        String text = String.Empty;
        switch(index)
        {
            case 0:
                text = LanguageManager.GetText(LanguageKey.GUIDE_FUNCTION_TIP1);
                break;
            case 1:
                text = LanguageManager.GetText(LanguageKey.GUIDE_FUNCTION_TIP2);
                break;
            case 2:
                text = LanguageManager.GetText(LanguageKey.GUIDE_FUNCTION_TIP3);
                break;
            case 3:
                text = LanguageManager.GetText(LanguageKey.GUIDE_FUNCTION_TIP4);
                break;
            case 4:
                text = LanguageManager.GetText(LanguageKey.GUIDE_FUNCTION_TIP5);
                break;
            case 5:
                text = LanguageManager.GetText(LanguageKey.GUIDE_FUNCTION_TIP6);
                break;
        }
        return text;
    }

    void OnPassGuide(GameObject obj)
    {
        TipExpand.AddTipMsg(TipSystem.Inst, TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO) }, PassGuideCallback);
    }

    /// <summary>
    /// 跳过引导的回调
    /// </summary>
    public void PassGuideCallback(object param)
    {

        UIManager.GetInstance().HideWindow(HudType.winGuideTalkByPlot);
        Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PASS.ToString());
    }
}
