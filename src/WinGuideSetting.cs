/*
 * Runs the settings guide from guide config 8. Its des is split on '#' into steps of sound, cool
 * time and tip text, and the text is shown in two labels. For each step index, ChangeObjActive
 * switches parts and moves a highlight effect between points. Update advances when the cool time
 * passes, and it arms a click after one second on a step with a nonzero cool time. A "@" step only
 * sets _isEnd, and the next click hides the window. Start also stores 2 under the fourth guide
 * part key in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinGuideSetting : CSUI.Core.UIBaseWindow {
    public List<GameObject> partList;
    public List<Transform> pointList;
    private List<string> _stepList;
    public GameObject labFrame;
    public UILabel infoLab;
    public GameObject otherLabFrame;
    public UILabel otherInfoLab;
    public Transform effect;
    public Transform effect1;
    private int _curIndex = 0;
    private float _cd = 0;
    private int _coolTime = 0;
    private bool _isInit = false;
    private bool _isRunNext = false;
    private bool _isEnd = false;
    private bool _isClick = false;
    public override void InitWindowOnAwake() {
        windowID = HudType.WinGuideSetting;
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
        //进入设置，将标记位设置为2
        PlayerPrefs.SetInt(GuideManager.Inst.guidePartManager.GuidePartKey[3],2);
    }
    void Update() {
        if (!_isInit) { return; }
        _cd += Time.deltaTime;
        // Here a click is armed only after one full second on the step.
        if (_coolTime != 0 && _cd >= 1) {
            _isClick = true;
        }
        if (_cd > _coolTime && _isRunNext) {
            RunNextStep();
        }
    }
    private void Init() {
        string data = string.Empty;
        GuideConfig guideConfig = XmlsManager.Inst._guideXToData.GetGuideData(8);
        // Without config 8, _isInit stays false and Update does nothing.
        if (guideConfig == null) {
            return;
        }
        data = guideConfig.des;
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
                // The window stays open and Update keeps ticking, while the next click hides the
                // window in OnClick.
                _isEnd = true;
             } else {
                string[] vs = msg.Split(',');
                ChangeObjActive();
                string sound = vs[0];
                // A sound of "-1" also means that no sound is played.
                if (sound != string.Empty && sound != "-1")
                {
                    GTool.PlaySoundByPath(sound);
                }
                _coolTime = int.Parse(vs[1]);
                infoLab.text = vs[2];
                otherInfoLab.text = vs[2];
                // Both label frames are turned on at every ordinary step.
                labFrame.SetActive(true);
                otherLabFrame.SetActive(true);
            }
        }
        _curIndex++;
        _isRunNext = true;
        _cd = 0;
    }
    // 转变对象显隐
    private void ChangeObjActive() {
        // Steps 0 and 1 show partList[0]; later steps show partList[1]. effect1 is shown only on
        // step 1.
        partList[0].SetActive(_curIndex == 0 || _curIndex == 1);
        partList[1].SetActive(_curIndex > 1);
        effect1.gameObject.SetActive(false);
        if (_curIndex == 1)
        {
            effect1.gameObject.SetActive(true);
        }
        else if(_curIndex == 2){
            // effect is reparented to pointList[1] on step 2 and to pointList[2] on step 3, so
            // pointList needs three entries.
            effect.SetParent(pointList[1]);
        }else if(_curIndex == 3){
            effect.SetParent(pointList[2]);
        }
        // From step 1 on, effect is shown and zeroed on its current parent, so it sits exactly on
        // that point.
        if(_curIndex != 0){
            effect.gameObject.SetActive(true);
            effect.localPosition = Vector3.zero;
        }
    }

    private void OnClick()
    {
        if (_isEnd)
        {
            // A click that hides the window still advances if a click is also armed.
            _isEnd = false;
            CSUI.Core.UIManager.GetInstance().HideWindow(HudType.WinGuideSetting);
        }
        if (_isClick)
        {
            _isClick = false;
            RunNextStep();
        }
    }
}
