/*
 * Cardboard VR view that toggles its FPS label and, every frame, forces the main camera's FOV to
 * VRManager._FOV.
 */
using UnityEngine;

public class UICardboard : MonoBehaviour
{
    public GameObject gobjTxtFPS;
    public UIVRController uiController;
    public Camera cameraMain;

    public void SetFPSTxtEnable(bool enable)
    {
        gobjTxtFPS.SetActive(enable);
    }

    private void Update()
    {
        cameraMain.fieldOfView = VRManager._FOV;
    }
}
