/*
 * Plays a timed sequence taken from the part guide's des, split on '#'. Each
 * "sound,coolTime,effect" step plays an optional sound, broadcasts GUIDE_UAV_EFFECT_CHANGE with
 * the effect value, and waits coolTime seconds before Update runs the next step. A step of exactly
 * "@" hides the window, broadcasts effect "-1", and broadcasts GUIDE_PART_END.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Broadcast;
using CSUI.Core;

public class WinGuideUAV : UIBaseWindow
{
    public List<GameObject> partList;
    private List<string> _stepList;
    private int _curIndex = 0;
    private float _cd = 0;
    private float _coolTime = 0;
    private bool _isInit = false;
    private bool _isRunNext = false;
    private bool _isEnd = false;
    private bool _isClick = false;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinGuideUAVMask;
        windowData.windowType = UIWindowType.PopUp;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);// "跳过当前引导";
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
    }

    private void Start()
    {
        Init();
    }

    private void Update()
    {
        if (!_isInit)
        {
            return;
        }

        _cd += Time.deltaTime;

        if (_cd > _coolTime && _isRunNext)
        {
            RunNextStep();
        }
    }

    private void Init()
    {
        string s = GuideManager.Inst.guidePartManager.partGuideData.des;
        string[] list = s.Split('#');
        _stepList = new List<string>(list);
        // string.Split always returns at least one element, so this check always passes.
        if (_stepList.Count != 0)
        {
            _isRunNext = true;
            _cd = 0;
            _isInit = true;
        }
    }

    void RunNextStep()
    {
        _isRunNext = false;
        if (_curIndex < _stepList.Count)
        {
            string s = _stepList[_curIndex];
            if (s == "@")//结束
            {
                UIManager.GetInstance().HideWindow(HudType.WinGuideUAVMask);
                Broadcast.BroadcastMsg.Instance.Broadcast<string>(GUIDE_MSG.GUIDE_UAV_EFFECT_CHANGE.ToString(), "-1");
                Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
            }
            else
            {
                string[] info = s.Split(',');
                string sound = info[0];
                if (sound != String.Empty)
                {
                    GTool.PlaySoundByPath(sound);
                }
                // Whole seconds only. For example, "a.wav,3,2" plays a.wav, broadcasts effect "2",
                // and waits 3 seconds.
                _coolTime = int.Parse(info[1]);
                Broadcast.BroadcastMsg.Instance.Broadcast<string>(GUIDE_MSG.GUIDE_UAV_EFFECT_CHANGE.ToString(), info[2]);
            }
        }
        // The index and timer advance even past the end, so later calls find no step and do
        // nothing.
        _curIndex++;
        _isRunNext = true;
        _cd = 0;
    }
    
}
