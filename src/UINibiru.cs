/*
 * Nibiru VR view that toggles its FPS label and applies one field of view to the main camera and
 * the cameras beneath it.
 */
using UnityEngine;

public class UINibiru : MonoBehaviour 
{
    public GameObject gobjTxtFPS;
    public UIVRController uiController;
    public Camera cameraMain;

    public void SetFPSTxtEnable(bool enable)
    {
        gobjTxtFPS.SetActive(enable);
    }

    public void SetFOV(float fov)
    {
        // Includes the main camera itself along with its active child cameras.
        Camera[] allCam = cameraMain.GetComponentsInChildren<Camera>();
        for (int i = 0; i < allCam.Length; i++)
        {
            allCam[i].fieldOfView = fov;
        }
    }
}
