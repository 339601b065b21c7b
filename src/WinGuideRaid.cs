/*
 * Plays the raid guide as a timed sequence. The part-guide des is split on '#' into steps, and
 * each step holds a sound path, a cool time and an effect value that is broadcast as a raid effect
 * change. Update runs the next step once the cool time passes. On a step with a nonzero cool time,
 * a click can advance early after 0.2 seconds. A "@" step hides the window, clears the raid effect
 * with an empty string and broadcasts part end.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;

public class WinGuideRaid : CSUI.Core.UIBaseWindow {
    private List<string> _stepList;
    private int _curIndex = 0;
    private float _cd = 0;
    /// <summary>
    /// This field is a float, but it is filled by int.Parse, so cool times are whole seconds.
    /// </summary>
    private float _coolTime = 0;
    private bool _isInit = false;
    private bool _isRunNext = false;
    private bool _isEnd = false;
    private bool _isClick = false;
    public override void InitWindowOnAwake() {
        windowID = HudType.WinGuideRaidMask;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    protected override void InitWindowCoreData() {
        base.InitWindowCoreData();
    }
    void Start() {
        Init();
    }
    void Update() {
        if (!_isInit) { return; }
        _cd += Time.deltaTime;
        // A click is armed only after 0.2 seconds on a step whose cool time is nonzero.
        if (_coolTime != 0 && _cd >= 0.2f) {
            _isClick = true;
        }
        if (_cd > _coolTime && _isRunNext) {
            RunNextStep();
        }
    }
    private void Init() {
        string data = GuideManager.Inst.guidePartManager.partGuideData.des;
        string[] ms = data.Split('#');
        _stepList = new List<string>(ms);
        if (_stepList.Count != 0) {
            _isRunNext = true;
            _cd = 0;
            _isInit = true;
        }
    }
    private void RunNextStep() {
        _isRunNext = false;
        // Past the last step, only the index and the timer move.
        if (_curIndex < _stepList.Count) {
            string msg = _stepList[_curIndex];
            if (msg == "@") {
                CSUI.Core.UIManager.GetInstance().HideWindow(HudType.WinGuideRaidMask);
                BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_RAID_EFFECT_CHANGE.ToString(), string.Empty);
                BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
            } else {
                // Each non-"@" step needs at least three fields and an integer second field. For
                // example, "snd_a,2,fx1" plays snd_a, broadcasts "fx1" and waits about 2 seconds.
                string[] vs = msg.Split(',');
                string sound = vs[0];
                if (sound != string.Empty) {
                    GTool.PlaySoundByPath(sound);
                }
                _coolTime = int.Parse(vs[1]);
                BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_RAID_EFFECT_CHANGE.ToString(), vs[2]);
            }
        }
        // The index, flag and timer reset on every call, so the next step waits a full cool time
        // from now.
        _curIndex++;
        _isRunNext = true;
        _cd = 0;
    }
    private void OnClick() {
        if (_isEnd) {
            _isEnd = false;
            CSUI.Core.UIManager.GetInstance().HideWindow(HudType.WinGuideRaidMask);
        }
        if (_isClick) {
            // The flag is cleared first, so one arming gives only one early step.
            _isClick = false;
            RunNextStep();
        }
    }
}
