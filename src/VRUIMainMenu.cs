/*
 * Switches the game between normal display and a head-mounted VR view. Awake creates the Cardboard
 * SDK object and registers with VRManager, and Start applies whichever mode VRManager already
 * holds. Each Create method sets VRManager's mode flags and instantiates a VR UI prefab from
 * Resources. It then points that prefab's gaze controller at the game's UI camera and redirects
 * the camera into a render texture. ToNormalMode reverses the flags and camera changes and
 * destroys the Cardboard UI root.
 */
using UnityEngine;
using Broadcast;

public class VRUIMainMenu : MonoBehaviour
{
    public UICamera uiCamera;
    public bool showFPS = false;
    private GameObject gGobjVRUIRoot;
    void Awake()
    {
        Cardboard.Create();
        // Registering here stops VRManager.VrUIMainMenu from creating another one.
        VRManager.VrUIMainMenu = this;
        uiCamera = UICamera.mainCamera.GetComponent<UICamera>();
    }

    // Use this for initialization
    void Start()
    {
        VRManager._ShowVRMark = true;
        // Only Normal and Cardboard are applied here; any other stored mode leaves the scene as it
        // is.
        if (VRManager._Mode == EVRMode.Normal)
        {
            ToNormalMode();
        }
        else if (VRManager._Mode == EVRMode.VRCardboard)
        {
            CreateCardboardVRUI();
        }
    }

    //创建尼比魯VR的界面
    private void CreateNibiruVRUI()
    {
        // Without the UI camera, neither the gaze controller nor the render texture can be set up,
        // so nothing is changed.
        if (uiCamera == null)
        {
            Debug.LogError("Error in CreateCardboardVRUI, UICamera is null");
            return;
        }

        VRManager._Mode = EVRMode.NibiruVR;
        VRManager._UseJoy = true;

        //UI界面的UI对象引用UICamera--Cardboard
        GameObject gobjUI = GameObject.Instantiate(Resources.Load("VR/UINibiru")) as GameObject;
        gobjUI.name = "_NibiruUI";
        gobjUI.transform.position = new Vector3(-500, 0, 0);
        gobjUI.transform.localEulerAngles = Vector3.zero;
        UINibiru vrUI = gobjUI.GetComponent<UINibiru>();
        UIVRController uiController = vrUI.uiController;
        uiController.uiCamera = uiCamera;
        SettingUICamera();
        //显示FPS
        vrUI.SetFPSTxtEnable(showFPS);
        // Applies the FOV to the active cameras under the Nibiru main camera as well as to the
        // main camera.
        vrUI.SetFOV(GameConstData.VR_FOV);
    }

	//创建VR Gear的界面
	private void CreateGearVRUI()
	{
        if (uiCamera == null)
        {
            Debug.LogError("Error in CreateCardboardVRUI, UICamera is null");
            return;
        }

        // Gear turns on auto-aim like Cardboard; the Nibiru path does not.
        VRManager._Mode = EVRMode.VRGear;
        VRManager._UseJoy = true;
        VRManager._VRAutoAim = true;

        //UI界面的UI对象引用UICamera--Cardboard
        GameObject gobjUI = GameObject.Instantiate(Resources.Load("VR/UIGear")) as GameObject;
        gobjUI.name = "_GearUI";
        gobjUI.transform.position = new Vector3(-500, 0, 0);
        gobjUI.transform.localEulerAngles = Vector3.zero;
        UIGear vrUI = gobjUI.GetComponent<UIGear>();
        UIVRController uiController = vrUI.uiController;
        uiController.uiCamera = uiCamera;
        SettingUICamera();
        //显示FPS
        vrUI.SetFPSTxtEnable(showFPS);
        //FOV设置
        SetFOV(vrUI.cameraMain);
	}

    //创建纸盒VR的界面
    public void CreateCardboardVRUI()
    {
        if (uiCamera == null)
        {
            Debug.LogError("Error in CreateCardboardVRUI, UICamera is null");
            return;
        }

        VRManager._Mode = EVRMode.VRCardboard;
        VRManager._UseJoy = true;
        VRManager._VRAutoAim = true;
        //UI界面的UI对象引用UICamera--Cardboard
        GameObject gobjUI = GameObject.Instantiate(Resources.Load("VR/UICardboard")) as GameObject;
        gobjUI.name = "_CardboardUI";
        gobjUI.transform.position = new Vector3(-500, 0, 0);
        gobjUI.transform.localEulerAngles = Vector3.zero;
        // Only the Cardboard UI is remembered, so only it is destroyed by ToNormalMode.
        gGobjVRUIRoot = gobjUI;
        UICardboard vrUI = gobjUI.GetComponent<UICardboard>();
        UIVRController uiController = vrUI.uiController;
        uiController.uiCamera = uiCamera;
        // Gives VRManager the controller that BtnA and the OK key click through.
        VRManager.uiVRController = uiController;
        SettingUICamera();
        //显示FPS
        vrUI.SetFPSTxtEnable(showFPS);
        //FOV设置
        SetFOV(vrUI.cameraMain);

        //封包vr的镜头center for left 播放VR效果
        Cardboard.SDK.VRModeEnabled = true;
        Cardboard.SDK.TapIsTrigger = false;
        // The back button returns to normal mode. ToNormalMode unsubscribes again, so repeated
        // switches do not stack handlers.
        Cardboard.SDK.OnBackButton += ToNormalMode;
        Cardboard.SDK.EnableSettingsButton = false;
        Cardboard.SDK.EnableAlignmentMarker = true;
        // Broadcast only after all state is set, so listeners see the new mode.
        BroadcastMsg.Instance.Broadcast(MSG_HUD.VR_MODE_CHANGE.ToString());
    }

    public void ToNormalMode()
    {
        VRManager._Mode = EVRMode.Normal;
        VRManager._UseJoy = false;
        VRManager._VRAutoAim = false;

        Cardboard.SDK.VRModeEnabled = false;
        Cardboard.SDK.EnableAlignmentMarker = false;
        Camera uCam = uiCamera.GetComponent<Camera>();
        // Undoes SettingUICamera: render straight to the screen again and clear only depth.
        uCam.clearFlags = CameraClearFlags.Depth;
        uCam.targetTexture = null;
        if (gGobjVRUIRoot != null)
        {
            gGobjVRUIRoot.SetActive(false);
            GameObject.DestroyObject(gGobjVRUIRoot);
        }
        // Resets the normal view value to 50.
        GameConstData.DEF_VIEW = 50;

        // Removing a handler that was never added does nothing, so Start can call this directly.
        Cardboard.SDK.OnBackButton -= ToNormalMode;
		Broadcast.BroadcastMsg.Instance.Broadcast(MSG_HUD.VR_MODE_CHANGE.ToString());
    }

    //设置UICamera
    private void SettingUICamera()
    {
        Camera uCam = uiCamera.GetComponent<Camera>();
        // The UI is drawn into this texture instead of onto the screen, with a fully transparent
        // clear colour.
        uCam.targetTexture = Resources.Load<RenderTexture>("VR/UIRenderTxu");
        uCam.clearFlags = CameraClearFlags.SolidColor;
        uCam.backgroundColor = new Color(0, 0, 0, 0);
    }

    //CAMERA设置FOV
    private void SetFOV(Camera camera)
    {
        // For Cardboard, UICardboard.Update overwrites this every frame with VRManager._FOV.
        camera.fieldOfView = GameConstData.VR_FOV;
    }
}
