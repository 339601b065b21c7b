/*
 * Shows a guide info window that steps through the running guide's des, split on '#'. Each step
 * holds a sound path, a cool time and a title, and steps advance only by timer. The step index
 * picks which of three parts is visible. A "@" step closes the window through HudManager and ends
 * the guide step in GuideManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinGuideStepInfo : CSUI.Core.UIBaseWindow {
    public UILabel titleLab;
    public List<GameObject> partList;
    public List<UITexture> textureList; 
    private List<string> _stepList;
    private int _curIndex = 0;
    private float _cd = 0;
    private int _coolTime = 0;
    private bool _isInit = false;
    private bool _isRunNext = false;
    public override void InitWindowOnAwake() {
        windowID = HudType.winGuideStepInfo;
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
        // Before the first step the cool time is 0, so the first step runs on the first frame that
        // adds positive time.
        if (_cd > _coolTime && _isRunNext) {
            RunNextStep();
        }
    }
    void OnDestroy() {
        for (int i = 0; i < textureList.Count; i++) {
            UITexture tex = textureList[i];
        }
    }
    private void Init() {
        // If no guide is running at start, _isInit stays false and the window never advances.
        if (GuideManager.Inst.IsGuideRuning()) {
            string data = GuideManager.Inst.GuideMsgManager.guideData.des;
            string[] ms = data.Split('#');
            _stepList = new List<string>(ms);
            if (_stepList.Count != 0) {
                _isRunNext = true;
                _cd = 0;
                _isInit = true;
            }
        }
    }
    private void RunNextStep() {
        _isRunNext = false;
        if (_curIndex < _stepList.Count) {
            string msg = _stepList[_curIndex];
            if (msg == "@") {
                HudManager.Instance.CloseHud(HudType.winGuideStepInfo);
                GuideManager.Inst.RunStepEnd();
            } else {
                // Each non-"@" step needs three fields and an integer second field. For example,
                // "snd,4,Title" shows Title for about 4 seconds.
                string[] vs = msg.Split(',');
                ChangeObjActive();
                string sound = vs[0];
                if (sound != string.Empty) {
                    GTool.PlaySoundByPath(sound);
                }
                _coolTime = int.Parse(vs[1]);
                titleLab.text = vs[2];
            }
        }
        // Past the last step, only the index and the timer move.
        _curIndex++;
        _isRunNext = true;
        _cd = 0;
    }
    // 转变对象显隐
    private void ChangeObjActive() {
        // partList needs three entries. Steps 0 and 1 show the first part, step 2 the second and
        // step 3 the third. Later steps hide all three.
        partList[0].SetActive(_curIndex == 0 || _curIndex == 1);
        partList[1].SetActive(_curIndex == 2);
        partList[2].SetActive(_curIndex == 3);
    }
}
