/*
 * Persistent singleton that holds VR state in static fields: mode, joystick use, auto-aim and mark
 * display, plus movement, joystick sensitivity, FOV, _K1 and _K2 settings kept in PlayerPrefs.
 * Each joystick button handler passes the press to PhotonTool.pvp while a fight window and pvp
 * both exist. Most handlers then broadcast a matching msg_event so other listeners react either
 * way. The A and OK keys go to the gaze UI controller when not fighting. Update polls joyManager
 * only while _UseJoy is on, which VRUIMainMenu sets when it builds a VR UI.
 */
using UnityEngine;
using NewRoom;
public class VRManager : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs keys. Each must stay the same between ReadSettingVal and SaveSettingVal.
    /// </summary>
    private const string KeyMoveSpeed = "movespeed";
    private const string KeyRightJoySens = "rightjoysens";
    private const string KeyFOV = "fov";
    private const string KeyK1 = "k1";
    private const string KeyK2 = "k2";

    private static VRManager inst;
    //-----------------------------------------------------------------------------
    //常态数据
    public static EVRMode _Mode = EVRMode.Normal;
    public static EJoyType _JoyType = EJoyType.Normal;
    public static bool _UseJoy = false;
    public static bool _VRAutoAim = false;
    public static bool _ShowVRMark = true;
    //
    public static UIVRController uiVRController;
    private static VRUIMainMenu vrUIMainMenu;
    public VRJoyManager joyManager;
    /// <summary>
    /// User settings, filled by ReadSettingVal on Awake and written back by SaveSettingVal.
    /// </summary>
    public static float _MoveSpeedPercent;
    public static float _RightJoySens;
    public static int _FOV;
    public static float _K1;
    public static float _K2;

    //--------------------------------------------------

    public static VRManager _Inst
    {
        get
        {
            // Adding the component runs its Awake at once, which assigns inst, so the getter
            // returns the new instance.
            if (inst == null)
            {
                GameObject go = new GameObject("_VRManaer", typeof(VRManager));
            }
            return VRManager.inst;
        }
        set { VRManager.inst = value; }
    }

    public static VRUIMainMenu VrUIMainMenu
    {
        get
        {
            if (vrUIMainMenu == null)
            {
                // The new component's Awake has already registered it by this point. Its camera is
                // then replaced with the UIManager's UI camera.
                GameObject go = new GameObject("_VRUIMainMenu", typeof(VRUIMainMenu));
                go.transform.localPosition = Vector3.zero;
                vrUIMainMenu = go.GetComponent<VRUIMainMenu>();
                UICamera uiCamera = CSUI.Core.UIManager.GetInstance().UICamera.GetComponent<UICamera>();
                vrUIMainMenu.uiCamera = uiCamera;
            }
            return vrUIMainMenu;
        }
        set { vrUIMainMenu = value; }
    }


    void Awake()
    {
        // Registers itself first so that a later _Inst access does not create a second manager.
        _Inst = this;

        //注册摇杆管理
        //------------------------------------------------
        joyManager = new JoyPhoneMananger();
        //------------------------------------------------

        DontDestroyOnLoad(gameObject);
        // Settings are loaded once at startup.
        ReadSettingVal();
    }

    //读取设置值
    public void ReadSettingVal()
    {
        // Each setting falls back to a fixed default when its key is absent, so a first run gives
        // speed 0.6, sensitivity 0.25, FOV 90, _K1 0.34 and _K2 0.55.
        if (PlayerPrefs.HasKey(KeyMoveSpeed))
        {
            _MoveSpeedPercent = PlayerPrefs.GetFloat(KeyMoveSpeed);
        }else{
            _MoveSpeedPercent = 0.6f;
        }

        if (PlayerPrefs.HasKey(KeyRightJoySens))
        {
            _RightJoySens = PlayerPrefs.GetFloat(KeyRightJoySens);
        }else{
            _RightJoySens = 0.25f;
        }

        if (PlayerPrefs.HasKey(KeyFOV))
        {
            // FOV is read as an int, unlike the float settings.
            _FOV = PlayerPrefs.GetInt(KeyFOV);
        }else{
            _FOV = 90;
        }

        if (PlayerPrefs.HasKey(KeyK1))
        {
            _K1 = PlayerPrefs.GetFloat(KeyK1);
        }else{
            _K1 = 0.34f;
        }

        if (PlayerPrefs.HasKey(KeyK2))
        {
            _K2 = PlayerPrefs.GetFloat(KeyK2);
        }else{
            _K2 = 0.55f;
        }
    }

    //保存设置值
    internal void SaveSettingVal()
    {
        // Overload resolution picks SetInt for _FOV and SetFloat for the others, matching how
        // ReadSettingVal reads them back.
        SaveSettingVal(KeyMoveSpeed, _MoveSpeedPercent);
        SaveSettingVal(KeyRightJoySens, _RightJoySens);
        SaveSettingVal(KeyFOV, _FOV);
        SaveSettingVal(KeyK1, _K1);
        SaveSettingVal(KeyK2, _K2);
    }

    public void SaveSettingVal(string key, int val)
    {
        PlayerPrefs.SetInt(key, val);
    }

    public void SaveSettingVal(string key, float val)
    {
        PlayerPrefs.SetFloat(key, val);
    }

    private void Update()
    {
        // The joystick is polled only in VR modes that turned _UseJoy on.
        if (_UseJoy) joyManager.DoUpdate();
    }

    //----------------------------------------------------------------------------------
    //[Button Action]
    //A键监测
    public void BtnA(EJoyBtnAct act)
    {
        // In a fight the press goes to the pvp handler, otherwise to the gaze UI so A acts as a
        // click. The broadcast follows in both cases.
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.AButton(act);
        else if (uiVRController != null)
        {
            uiVRController.OnJoyBtnA(act);
        }
        EventNotify.Broadcastmsg<EJoyBtnAct>((ushort)msg_event.VR_ABUTTON, act);
    }

    //B键监测
    public void BtnB(EJoyBtnAct act)
    {
        // B has no UI fallback. It reaches pvp only in fights and is always broadcast.
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
        {
            PhotonTool.pvp.BButton(act);
        }
        EventNotify.Broadcastmsg<EJoyBtnAct>((ushort)msg_event.VR_BBUTTON, act);
    }

    //X键监测 
    public void BtnX(EJoyBtnAct act)
    {
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.XButton(act);
        EventNotify.Broadcastmsg<EJoyBtnAct>((ushort)msg_event.VR_XBUTTON, act);
    }

    //Y键监测 
    public void BtnY(EJoyBtnAct act)
    {
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.YButton(act);
        EventNotify.Broadcastmsg<EJoyBtnAct>((ushort)msg_event.VR_YBUTTON, act);
    }

    //右扳机监测
    public void BtnRB(EJoyBtnAct act)
    {
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.RBButton(act);
        EventNotify.Broadcastmsg<EJoyBtnAct>((ushort)msg_event.VR_RB, act);
    }

    //右扳机监测
    public void BtnRT(EJoyBtnAct act)
    {
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.RTButton(act);
        EventNotify.Broadcastmsg<EJoyBtnAct>((ushort)msg_event.VR_RT, act);
    }

    //左扳机监测 
    public void BtnLB(EJoyBtnAct act)
    {
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.LBButton(act);
        EventNotify.Broadcastmsg<EJoyBtnAct>((ushort)msg_event.VR_LB, act);
    }

    //左扳机监测
    public void BtnLT(EJoyBtnAct act)
    {
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.LTButton(act);
        EventNotify.Broadcastmsg<EJoyBtnAct>((ushort)msg_event.VR_LT, act);
    }

    //十字键上
    public void CrossUp(EJoyBtnAct act)
    {
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.CroTopBtn(act);
        // Unlike the other buttons, listeners of VR_CUP receive the action cast to ushort, not an
        // EJoyBtnAct.
        EventNotify.Broadcastmsg<ushort>((ushort)msg_event.VR_CUP, (ushort)act);
    }

    //十字键下
    public void CrossDown(EJoyBtnAct act)
    {
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.CroDownBtn(act);
        EventNotify.Broadcastmsg<EJoyBtnAct>((ushort)msg_event.VR_CDOWN, act);
    }

    //十字键左
    public void CrossLeft(EJoyBtnAct act)
    {
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.CroLeftBtn(act);
        EventNotify.Broadcastmsg<EJoyBtnAct>((ushort)msg_event.VR_CLEFT, act);
    }
    //十字键右
    public void CrossRight(EJoyBtnAct act)
    {
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.CroRightBtn(act);
        EventNotify.Broadcastmsg<EJoyBtnAct>((ushort)msg_event.VR_CRIGHT, act);
    }

    //上方向
    public void UIToTop()
    {
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.ToTop();
        // Directional moves are broadcast with no payload.
        EventNotify.Broadcastmsg((ushort)msg_event.VR_JOYUP);
    }

    //下方向
    public void UIToBottom()
    {
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.ToBottom();
        EventNotify.Broadcastmsg((ushort)msg_event.VR_JOYDOWN);
    }

    //左方向
    public void UIToLeft()
    {
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.ToLeft();
        EventNotify.Broadcastmsg((ushort)msg_event.VR_JOYLEFT);
    }
    
    //右方向	
    public void UIToRight()
    {
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
            PhotonTool.pvp.ToRight();
        EventNotify.Broadcastmsg((ushort)msg_event.VR_JOYRIGHT);
    }

    //OK魔镜键监测
    public void BtnOkMoJing(EJoyBtnAct act)
    {
        // Routed like BtnA, but no broadcast follows.
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
        	PhotonTool.pvp.OKMoJingBtn(act);
        else if (uiVRController != null)
        {
            uiVRController.OnJoyBtnOKMoJing(act);
        }
    }

    //Cancel魔镜键监测
    public void BtnCancelMoJing(EJoyBtnAct act)
    {
        // Cancel reaches pvp only; outside fights it does nothing.
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
			PhotonTool.pvp.CancelMoJingBtn(act);
    }
    //------------------------------------------------------------------------------------

}
