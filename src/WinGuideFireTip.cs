/*
 * Shows the aim and fire tip overlay during the fire guide, switching between a move state and a
 * fixed fire state when broadcast guide messages arrive. Each state loads a GuideConfig by key and
 * splits its des on '|' into a top text and a tip text. It then toggles moveState and fixState.
 * isAim records which state is shown, so a repeated message of the same kind is ignored.
 * WinGuideFireTipByVR repeats this switching for VR, using keys 6, 4 and 5 and TrainingManager's
 * kill count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Broadcast;

public class WinGuideFireTip : CSUI.Core.UIBaseWindow {
    public UITexture topLeftTexture;
    public UILabel topLabel;
    public UISprite topLabelFrame;
    public UILabel tipLabel;
    public UISprite tipLabelFrame;
    public GameObject moveState;
    public GameObject fixState;
    /// <summary>
    /// isFirstAim and isOtherFirstMove limit the "guide_12" sound to the first showing of key 1 and
    /// key 4 respectively. isFirstMove is cleared on the first fire state, but it gates nothing.
    /// </summary>
    public bool isFirstAim = true;
    public bool isFirstMove = true;
    public bool isOtherFirstMove = true;
    /// <summary>
    /// True while the move state is shown. AimByMoveState acts only when this is false, and
    /// AimByFireState only when it is true.
    /// </summary>
    private bool isAim = false;
    public GameObject greenPart; 
    public GameObject showPart; 
    public override void InitWindowOnAwake() {
        windowID = HudType.winGuideFire;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    protected override void InitWindowCoreData() {
        base.InitWindowCoreData();
    }
    // Use this for initialization
    void Awake ()
    {
        //动态添加监听
        BroadcastMsg.Instance.AddListener(MSG_GUIDE_STATE.GUIDE_FIRE_BY_AIM_STATE.ToString(), AimByFireState);
        BroadcastMsg.Instance.AddListener(MSG_GUIDE_STATE.GUIDE_FIRE_BY_MOVE_STATE.ToString(), AimByMoveState);
        BroadcastMsg.Instance.AddListener<bool>(MSG_GUIDE_STATE.GUIDE_SIGHT_STATE_CHANGE.ToString(), OnSightStateChange);

        // These three listeners are released again in OnDestroy.
        showPart.SetActive(GuideManager.Inst.GuideScenceManager.isShowGuideFirePart);
        isAim = false;
        // isAim was just reset, so this call always shows the initial move state.
        AimByMoveState(); 
        // greenPart is turned on only while a guide is running and its data has isPointer equal to
        // 1. Nothing in this class turns it off.
        if (greenPart != null && GuideManager.Inst.IsGuideRuning() && GuideManager.Inst.GuideMsgManager.guideData.isPointer == 1) {
            greenPart.SetActive(true);
        }
    }

    void OnEnable()
    {
        StartCoroutine(Wait());
    }
    /// <summary>
    /// Waits two fixed-update steps after enabling, then places both state objects on the shoot
    /// button's position.
    /// </summary>
    IEnumerator Wait() {
        yield return new WaitForFixedUpdate();
        yield return new WaitForFixedUpdate();
        moveState.transform.position = PhotonTool.pvp.uimode.uictrl.baseGroup.btnShoot.transform.position;
        fixState.transform.position = PhotonTool.pvp.uimode.uictrl.baseGroup.btnShoot.transform.position;
       
    }

    void OnDestroy()
    {
        //移除监听
        BroadcastMsg.Instance.ReleaseListener(MSG_GUIDE_STATE.GUIDE_FIRE_BY_AIM_STATE.ToString(), AimByFireState);
        BroadcastMsg.Instance.ReleaseListener(MSG_GUIDE_STATE.GUIDE_FIRE_BY_MOVE_STATE.ToString(), AimByMoveState);
        BroadcastMsg.Instance.ReleaseListener<bool>(MSG_GUIDE_STATE.GUIDE_SIGHT_STATE_CHANGE.ToString(), OnSightStateChange);
    }

    public void AimByMoveState()
    {
        if (!isAim)
        {
            // The flag flips before the null check, so with a missing reference the state still
            // counts as switched but the display is unchanged.
            isAim = true;
            if (topLabel == null || tipLabel == null || fixState == null || moveState==null)
            {
                return;
            }
            GuideConfig guideConfig = null;
            int guideKey = 1;
            //拿到要显示的指南针的数据
            if (GuideManager.Inst.GuideScenceManager.killValue == GuideManager.Inst.GuideMsgManager.guideData.killCount)
            {
                guideKey = 1;
            }
            else {
                guideKey = 4;
            }
            guideConfig = XmlsManager.Inst._guideXToData.GetGuideData(guideKey);
            if (guideConfig != null)
            {
                string data = guideConfig.des;
                // The sound plays only on the first showing of each key in this window instance.
                // Only the matching first flag is cleared.
                if ((isFirstAim && guideKey == 1) || (isOtherFirstMove && guideKey == 4)) {
                    isFirstAim = guideKey == 1 ? false : isFirstAim;
                    isOtherFirstMove = guideKey == 4 ? false : isOtherFirstMove;
                    GTool.PlaySoundByPath("guide_12");
                }
                
                string[] datas = data.Split('|');
                // A des without exactly one '|' leaves the labels and states as they were.
                if (datas.Length == 2)
                {
                    topLabel.text = datas[0];
                    tipLabel.text = datas[1];
                    fixState.SetActive(false);
                    moveState.SetActive(true);
                    SetTopLabelFrame(topLabel.text);
                    SetTipLabelFrame(tipLabel.text);
                }
            }
        }
        // This runs on every call, even when isAim was already true, and refits the frames to the
        // current text.
        ResetSize();
    }

    public void OnSightStateChange(bool value)
    {
    }

    public void AimByFireState()
    {
        if (isAim)
        {
            isAim = false;
            if (topLabel == null || tipLabel == null || fixState == null || moveState == null)
            {
                return;
            }
            GuideConfig guideConfig = null;
            // The fire state always uses key 3, and it plays "guide_11" on every switch.
            int guideKey = 3;
            //拿到要显示的指南针的数据
            guideConfig = XmlsManager.Inst._guideXToData.GetGuideData(guideKey);
            if (guideConfig != null)
            {
                string data = guideConfig.des;
                if (isFirstMove)
                {
                    isFirstMove = false;
                }
                GTool.PlaySoundByPath("guide_11");
                string[] datas = data.Split('|');
                if (datas.Length == 2)
                {
                    topLabel.text = datas[0];
                    tipLabel.text = datas[1];
                    //使用配置表来设置按钮显示，0是开火射击；1是开火射击（防抖霰弹枪）、2是单开火射击
                    fixState.SetActive(PlayerPrefs.GetInt(SystemSetStaticData.ShootButtonType.ToString(), 0) == 0);
                    moveState.SetActive(false);
                    SetTopLabelFrame(topLabel.text);
                    SetTipLabelFrame(tipLabel.text);
                }
                else {
                    NewRoom.RoomManager.Inst.uiManager.OpenWinByName("");
                }
            }
            // Unlike AimByMoveState, the frames are refit here only when the state actually
            // changed.
            ResetSize();
        }
    }

    private void SetTopLabelFrame(string text) {
        if (text == string.Empty)
        {
            topLabelFrame.gameObject.SetActive(false);
        }
        else {
            topLabelFrame.gameObject.SetActive(true);
        }
    }

    private void SetTipLabelFrame(string text)
    {
        if (text == string.Empty)
        {
            tipLabelFrame.gameObject.SetActive(false);
        }
        else
        {
            tipLabelFrame.gameObject.SetActive(true);
        }
    }

    public void ResetSize() {
        // Each frame is 36 units wider than its label; for example, a label 200 wide gets a frame
        // 236 wide.
        topLabelFrame.width = topLabel.width + 36;
        tipLabelFrame.width = tipLabel.width + 36;
    }
}
//VR使用
public class WinGuideFireTipByVR : BaseWin {
    /// <summary>
    /// The fields mirror the non-VR window's, but this version has no sound flags, and it never
    /// resizes its frames or hides them.
    /// </summary>
    public UITexture topLeftTexture;
    public UILabel topLabel;
    public UISprite topLabelFrame;
    public UILabel tipLabel;
    public UISprite tipLabelFrame;
    public GameObject moveState;
    public GameObject fixState;
    private bool isAim = false;
    public TrainingManager trainingManager;
    // Use this for initialization
    void Awake()
    {
        //动态添加监听
        BroadcastMsg.Instance.AddListener(MSG_GUIDE_STATE.GUIDE_FIRE_BY_AIM_STATE.ToString(), AimByFireState);
        BroadcastMsg.Instance.AddListener(MSG_GUIDE_STATE.GUIDE_FIRE_BY_MOVE_STATE.ToString(), AimByMoveState);
        // The room's TrainingManager supplies the kill count that AimByMoveState compares.
        trainingManager = NewRoom.RoomManager.Inst.transform.GetComponent<TrainingManager>();
        isAim = false;
        AimByMoveState();
    }

    public void AimByMoveState()
    {
        if (!isAim)
        {
            isAim = true;
            if (topLabel == null || tipLabel == null || fixState == null || moveState == null)
            {
                return;
            }
            GuideConfig guideConfig = null;
            int guideKey = 1;
            //拿到要显示的指南针的数据
            if (trainingManager.curKillCount == GuideManager.Inst.guideData.killCount)
            {
                guideKey = 6;
            }
            else
            {
                guideKey = 4;
            }
            guideConfig = XmlsManager.Inst._guideXToData.GetGuideData(guideKey);
            if (guideConfig != null)
            {
                string data = guideConfig.des;
                string[] datas = data.Split('|');
                if (datas.Length == 2)
                {
                    topLabel.text = datas[0];
                    tipLabel.text = datas[1];
                    fixState.SetActive(false);
                    moveState.SetActive(true);
                }
                else
                {
                    NewRoom.RoomManager.Inst.uiManager.OpenWinByName("");
                }
            }
        }
    }

    public void AimByFireState()
    {
        if (isAim)
        {
            isAim = false;
            if (topLabel == null || tipLabel == null || fixState == null || moveState == null)
            {
                return;
            }
            GuideConfig guideConfig = null;
            // The VR fire state uses key 5 and always shows fixState, without reading the shoot
            // button setting.
            int guideKey = 5;
            //拿到要显示的指南针的数据
            guideConfig = XmlsManager.Inst._guideXToData.GetGuideData(guideKey);
            if (guideConfig != null)
            {
                string data = guideConfig.des;
                string[] datas = data.Split('|');
                if (datas.Length == 2)
                {
                    topLabel.text = datas[0];
                    tipLabel.text = datas[1];
                    fixState.SetActive(true);
                    moveState.SetActive(false);
                }
                else
                {
                    NewRoom.RoomManager.Inst.uiManager.OpenWinByName("");
                }
            }
        }
    }
}
