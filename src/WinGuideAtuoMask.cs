/*
 * Runs a timed guide sequence read from the current part-guide description. The text is split on
 * '#' into steps, and Update runs the next step once the current step's cool time has passed. Each
 * ordinary step is a comma record of sound path, cool time, tip text and an effect value that is
 * broadcast. A step equal to "@" hides this window and broadcasts an effect reset of "-1" and then
 * part end. Once a step with a nonzero cool time has been up for 0.2 seconds, a click can also
 * advance early.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;

public class WinGuideAtuoMask : CSUI.Core.UIBaseWindow {
    public List<GameObject> partList;
    private List<string> _stepList;
    public UILabel centerTip;
    public UILabel bottomTip;
    /// <summary>
    /// Index of the next step to run; ChangeObjActive also reads it to choose which part is
    /// visible.
    /// </summary>
    private int _curIndex = 0;
    /// <summary>
    /// Seconds since the last step ran; every RunNextStep call resets it to 0.
    /// </summary>
    private float _cd = 0;
    /// <summary>
    /// Whole seconds parsed from the current step's second field. While it is 0, before the first
    /// step, no click is armed and Update runs a step on the first frame that adds positive time.
    /// </summary>
    private int _coolTime = 0;
    private bool _isInit = false;
    private bool _isRunNext = false;
    private bool _isEnd = false;
    private bool _isClick = false;
	public override void InitWindowOnAwake()
	{
	    windowID = HudType.WinGuideAutoMask;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
		windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);
		InitWindowCoreData();
		base.InitWindowOnAwake();
	}
	protected override void InitWindowCoreData()
	{
		base.InitWindowCoreData();
	}
    void Start() {
        Init();
    }
    void Update() {
        if (!_isInit) { return; }
        _cd += Time.deltaTime;
        // A click only counts after the current step has been up for at least 0.2 seconds, and
        // only if that step's cool time is nonzero.
        if (_coolTime != 0 && _cd >= 0.2f) {
            _isClick = true;
        }
        if (_cd > _coolTime && _isRunNext) {
            RunNextStep();
        }
    }
    void OnDestroy() {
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
        if (_curIndex < _stepList.Count) {
            string msg = _stepList[_curIndex];
            if (msg == "@") {
                CSUI.Core.UIManager.GetInstance().HideWindow(HudType.WinGuideAutoMask);
                BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_ESPORTS_EFFECT_CHANGE.ToString(), "-1");
                BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
            } else {
                // Each non-"@" step needs at least four comma fields and an integer second field,
                // or this call throws. For example, "snd,3,Hello,2" plays snd, shows Hello in both
                // labels, broadcasts "2" and waits about 3 seconds.
                string[] vs = msg.Split(',');
                // This runs before _curIndex is incremented, so step 0 shows partList[0] and steps
                // 1 and 2 show partList[1].
                ChangeObjActive();
                string sound = vs[0];
                if (sound != string.Empty) {
                    GTool.PlaySoundByPath(sound);
                }
                _coolTime = int.Parse(vs[1]);
                centerTip.text = vs[2];
                bottomTip.text = vs[2];
                BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_ESPORTS_EFFECT_CHANGE.ToString(), vs[3]);
            }
        }
        // These reset on every call, even past the end of the list, where only the index and the
        // timer move. The next step therefore waits a full cool time from now.
        _curIndex++;
        _isRunNext = true;
        _cd = 0;
    }
    private void OnClick() {
        if (_isEnd) {
            _isEnd = false;
            CSUI.Core.UIManager.GetInstance().HideWindow(HudType.WinGuideAutoMask);
        }
        if (_isClick) {
            // The flag is cleared before advancing, so one arming gives only one early step.
            // Update arms it again 0.2 seconds into the new step.
            _isClick = false;
            RunNextStep();
        }
    }
    // 转变对象显隐
    private void ChangeObjActive() {
        // partList needs at least two entries.
        partList[0].SetActive(_curIndex == 0);
        partList[1].SetActive(_curIndex == 1 || _curIndex == 2);
    }
}
