/*
 * Gear VR view holding its controller and camera, with a toggle for the FPS label.
 */
using UnityEngine;

public class UIGear : MonoBehaviour
{
    public GameObject gobjTxtFPS;
    public UIVRController uiController;
    public Camera cameraMain;

    public void SetFPSTxtEnable(bool enable)
    {
        gobjTxtFPS.SetActive(enable);
    }
}
