/*
 * Guide dialog that pages through the current guide step's description. The text is split on '|'
 * into pages, and each page on ':' into icon, title and body. SetDesInfo fills those fields and
 * starts the typewriter. When typing finishes, OnFinished marks the page as played and shows the
 * tip label. OnClick either finishes the typing or moves to the next page; past the last page it
 * ends the guide step, and outside guide scenes it also hides the window. The pass button asks for
 * confirmation and then broadcasts GUIDE_PASS.
 */
using UnityEngine;
using CSUI.Core;
using Broadcast;
using Photon;

/// <summary>
/// 弹出界面管理
/// </summary>
public class WinGBSelectModel : UIBaseWindow    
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
    string[] desArr;
    private int index;
    private bool _isPlayEnd;
    private GuideManager _guideManager;
    private GuideConfig _guideData;

    public override void InitWindowOnAwake()
	{
		windowID = HudType.winGBSelectModel;
        windowData.windowType = UIWindowType.PopUp;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);

        InitWindowCoreData();
        base.InitWindowOnAwake();
	}

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        InitData();
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitData()
    {
        _guideManager = GuideManager.Inst;

        // The close and pass buttons are exclusive: while a guide is in progress only the pass
        // button shows.
        btnClose.SetActive(!_guideManager.isGuideIng);
        btnPassGuide.SetActive(_guideManager.isGuideIng);
        tipLabel.gameObject.SetActive(false);

        // When a guide runs outside a guide scene, the pass button's first sprite and label are
        // set to full opacity.
        if (_guideManager.IsGuideScene() == false && _guideManager.IsGuideRuning())
        {
            UISprite bgImg = btnPassGuide.GetComponentInChildren<UISprite>();
            UILabel desc = btnPassGuide.GetComponentInChildren<UILabel>();

            if (bgImg != null)
            {
                bgImg.alpha = 1;
            }

            if (desc != null)
            {
                desc.alpha = 1;
            }
        }

        _typewriterEffect = desLabel.gameObject.GetComponent<TypewriterEffect>();
        AddEventListener();
        // The first page is filled here, before _guideData is stored; _guideData is read only
        // later, in OnFinished.
        Init(GuideManager.Inst.GuideMsgManager.guideData.des);
        _guideData = GuideManager.Inst.GuideMsgManager.guideData;

        // In the two VR modes the tip label gets VR-specific text instead.
        if (VRManager._Mode == EVRMode.VRGear || VRManager._Mode == EVRMode.VRCardboard)
        {
            tipLabel.text = LanguageManager.GetText(LanguageKey.VR_TIP_GUIDE_TALK);
        }
    }

    void OnDestroy()
    {
    }

    private void AddEventListener()
    {
        EventDelegate.Add(_typewriterEffect.onFinished, OnFinished);
        UIEventListener.Get(btnPassGuide).onClick = OnPassGuide;
    }

    /// <summary>
    /// Init replaces the page list but keeps the current index, so pages are counted from wherever
    /// index already is.
    /// </summary>
    public void Init(string des)
    {
        SplitByDes(des);
        SetDesInfo();
    }

    /// <summary>
    ///  根据数组赋值
    /// </summary>
    private bool SetDesInfo()
    {
        // Returns false once every page has been used; OnClick treats that as the end of the
        // dialog.
        if (index >= desArr.Length)
        {
            return false;
        }
        // A page has to split into exactly three parts, for example "icon:Title:Body". A ':'
        // inside the body makes more parts, so the page is rejected without advancing, and OnClick
        // then ends the dialog.
        string[] itemInfo = desArr[index].Split(':');
        if (itemInfo.Length != 3)
        {
            Debug.Log("data error");
            return false;
        }

        string iconSpStr = itemInfo[0];
        string title = itemInfo[1];
        string desLabelStr = itemInfo[2];

        iconSp.spriteName = iconSpStr;
        titleLabel.text = title;
        desLabel.text = desLabelStr;

        desLabel.gameObject.SetActive(true);
        _typewriterEffect.enabled = true;
        // index moves forward only after a page is filled successfully.
        index++;
        return true;
    }

    void Update()
    {
      
    }

    /// <summary>
    ///  点击下一步
    /// </summary>
    private void OnClick()
    {
        // The first click while text is typing completes it at once; only a later click, after
        // OnFinished has run, goes to the next page.
        if (_typewriterEffect.isActive)
        {
            _typewriterEffect.Finish();
        }
        else
        {
            if (_isPlayEnd)
            {
                if (SetDesInfo())
                {
                    // The typewriter is restarted so the new page's text is typed from the start.
                    _typewriterEffect.ResetToBeginning();
                }
                else
                {
                    // In guide scenes the window is left for the guide flow to handle; elsewhere
                    // it is hidden before the step ends.
                    if (_guideManager.IsGuideScene())
                    {
                        _guideManager.RunStepEnd();
                    }
                    else
                    {
                        UIManager.GetInstance().HideWindow(HudType.winGBSelectModel);
                        _guideManager.RunStepEnd();
                    }
                }
            }

        }
    }

    /// <summary>
    /// 跳过引导
    /// </summary>
    /// <param name="obj"></param>
    private void OnPassGuide(GameObject obj)
    {
        // Opens a confirmation dialog with PassGuideCallback as its callback, so the guide is
        // skipped only through that callback.
        TipExpand.AddTipMsg(TipSystem.Inst, TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO) }, PassGuideCallback);
    }

    public void PassGuideCallback(object param)
    {
        UIManager.GetInstance().HideWindow(HudType.winGBSelectModel);

        // Other systems are told about the skip through the GUIDE_PASS broadcast.
        BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PASS.ToString());
    }

    public void OnFinished()
    {
        // Marks the current page as fully typed, so OnClick may move forward from now on.
        _isPlayEnd = true;
        if (_guideData.id == 1619)
        {
            tipLabel.gameObject.SetActive(false);
        }
        else
        {
            tipLabel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 解析引导text
    /// </summary>
    /// <param name="des"></param>
    private void SplitByDes(string des)
    {
        string splitContent = des;
        // For example, "a:b:c|d:e:f" gives two pages. An empty description gives one empty page,
        // which fails the three-part check.
        desArr = splitContent.Split('|');     
    }
}
