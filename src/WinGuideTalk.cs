/*
 * A popup guide dialogue that takes its text from the running guide step or, when no guide is
 * running, from the part guide. The text is split on '|' into pages of the form
 * "sprite:title:text", which are shown one at a time with a typewriter effect. A screen click
 * first completes the typing; once OnFinished has set _isPlayEnd, each click shows the next page.
 * After the last page the window hides and either ends the step or broadcasts GUIDE_PART_END. The
 * buttons close the window, skip the guide after a confirmation dialog, or open the configured
 * window, and guide id 1622 shows the go-to button at once and is not typed out.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Broadcast;
using CSUI.Core;

public class WinGuideTalk : UIBaseWindow
{
    public UISprite iconSp;
    public UILabel titleLabel;
    public UILabel desLabel;
    public UILabel tipLabel;
    public GameObject btnPassGuide;
    public InputPanel passGuidePanel;
    public GameObject tipShowPic;
    public GameObject btnClose;
    public GameObject btnGoTo;
    private TypewriterEffect _typewriterEffect;
    private string[] desArr;
    private int index = 0;
    private bool _isPlayEnd = false;
    private GuideManager _guideManager;
    private GuideConfig _guideData;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.winGuideTalk;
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
        btnGoTo.SetActive(false);
        // Exactly one of the close and skip buttons is shown: skip while a guide is running, close
        // otherwise.
        btnClose.SetActive(!_guideManager.IsGuideRuning());
        btnPassGuide.SetActive(_guideManager.IsGuideRuning());
        UISprite uiSprite = btnPassGuide.GetComponentInChildren<UISprite>();
        UILabel label = btnPassGuide.GetComponentInChildren<UILabel>();
        if (uiSprite != null) uiSprite.alpha = 1;
        if (label != null) label.alpha = 1;

        tipLabel.gameObject.SetActive(false);
        
        // Must be fetched before AddEventListener, which subscribes to this component's
        // onFinished.
        _typewriterEffect = desLabel.gameObject.GetComponent<TypewriterEffect>();

        AddEventListener();
        String des = string.Empty;
        if (_guideManager.IsGuideRuning())
        {
            _guideData = GuideManager.Inst.GuideMsgManager.guideData;
            des = GuideManager.Inst.GuideMsgManager.guideData.des;
        }
        else
        {
            _guideData = GuideManager.Inst.guidePartManager.partGuideData;
            if(_guideData != null)
            { 
                des = _guideData.des; 
                GTool.PlaySoundByPath(_guideData.soundPath);
            }
        }

        if(_guideData != null && _guideData.id == 1622)
        {
            btnGoTo.SetActive(true);
        }
        // _guideData may be null here; a null part guide reaches Init with empty text.
        Init(des);



    }

    void OnDestroy()
    {
        RemoveEventListener();
    }

    private void AddEventListener()
    {
        EventDelegate.Add(_typewriterEffect.onFinished, OnFinished);
        UIEventListener.Get(btnPassGuide).onClick = OnPassGuide;
        UIEventListener.Get(btnGoTo).onClick = OnBtnClick;
        UIEventListener.Get(btnClose).onClick = OnBtnClick;
    }
    private void RemoveEventListener()
    {
        EventDelegate.Remove(_typewriterEffect.onFinished, OnFinished);
    }

    public void Init(string des)
    {
        SplitByDes(des);
        SetDesInfo();
    }
    bool SetDesInfo()
    {
        if (index >= desArr.Length)
            return false;
        // For example, "icon:Hello:Welcome" yields sprite "icon", title "Hello" and text
        // "Welcome". An entry with an extra colon gives four parts and is rejected with a log, and
        // an empty des gives one part and is rejected too.
        string[] info = desArr[index].Split(':');
        if (info.Length != 3)
        {
            Debug.Log("data error");
            return false;
        }
        string spriteName = info[0];
        string title = info[1];
        string des = info[2];

        iconSp.spriteName = spriteName;
        titleLabel.text = title;
        desLabel.text = des;
        desLabel.gameObject.SetActive(true);
        if (_guideData.id != 1622)
        { 
            _typewriterEffect.enabled = true;
        }
        // The index advances only after a page is actually shown.
        index++;
        return true;
    }
    /// <summary>
    /// _isPlayEnd is never reset, so after the first typing finishes, every click that lands while
    /// typing is idle tries to advance.
    /// </summary>
    void OnClick()
    {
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
                    _typewriterEffect.ResetToBeginning();
                }
                else
                {
                    if (GuideManager.Inst.IsGuideRuning())
                    {

                        // In the guide scene, the window is hidden only while GuideMsgManager
                        // still holds guide data, but RunStepEnd is called in both branches.
                        if (_guideManager.IsGuideScene())
                        {
                            if (_guideManager.GuideMsgManager.guideData != null)
                            {
                                UIManager.GetInstance().HideWindow(HudType.winGuideTalk);
                            }
                            _guideManager.RunStepEnd();
                        }
                        else
                        {
                            UIManager.GetInstance().HideWindow(HudType.winGuideTalk);
                            _guideManager.RunStepEnd();
                        }
                    }
                    else if (_guideData.window == null || _guideData.window == string.Empty)
                    {
                        UIManager.GetInstance().HideWindow(HudType.winGuideTalk);
                        Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
                    }
                }
            }
        }
    }
    

    void OnPassGuide(GameObject obj)
    {
        // The localized skip text is shown in a dialog, with PassGuideCallback passed as its
        // callback.
        TipExpand.AddTipMsg(TipSystem.Inst, TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO) }, PassGuideCallback);
    }

    /// <summary>
    /// 跳过引导的回调
    /// </summary>
    public void PassGuideCallback(object param)
    {
        UIManager.GetInstance().HideWindow(HudType.winGuideTalk);
        Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PASS.ToString());
    }

    private void OnBtnClick(GameObject go)
    {
        // Dispatch is by GameObject name, so the buttons must be named exactly "btnClose" and
        // "btnGoTo". GUIDE_PART_END is broadcast after either case.
        switch (go.name)
        {
            case "btnClose":
                UIManager.GetInstance().HideWindow(HudType.winGuideTalk);
                break;
            case "btnGoTo":
                UIManager.GetInstance().HideWindow(HudType.winGuideTalk);
                if(!_guideManager.IsGuideRuning())
                {
                    // Enum.Parse is case-sensitive and throws ArgumentException unless window
                    // exactly names a HudType member.
                    HudType type = (HudType)Enum.Parse(typeof(HudType), _guideData.window);
                    UIManager.GetInstance().ShowWindow(type);
                }
                else
                {
                    _guideManager.RunStepEnd();
                }
              
                break;
        }
        Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
        
    }

    public void OnFinished()
    {
        _isPlayEnd = true;

        // During a running guide, the continue tip appears except for id 1622. Part guides with a
        // target window show the go-to button instead of the tip.
        if (_guideManager.IsGuideRuning())
        {
            if (_guideData.id != 1622)
            {
                tipLabel.gameObject.SetActive(true);
            }
        }
        else if (_guideData.window != null && _guideData.window != string.Empty)
        {
            btnGoTo.SetActive(true);
        }
        else
        {
            tipLabel.gameObject.SetActive(true);
        }
    }

    private void SplitByDes(string des)
    {
        String temp = des;
        desArr = temp.Split('|');
    }
}
