/*
 * Outside Normal VR mode, holding RB widens and holding LB narrows the camera's field of view by
 * one degree per frame. Each change is mirrored into GameConstData.VR_FOV.
 */
using UnityEngine;

public class VRFOVAdjust : MonoBehaviour
{
	private Camera camera;

	void Awake()
	{
		camera = GetComponent<Camera> ();
	}

	void Update () 
	{
		if(VRManager._Mode != EVRMode.Normal)
		{
			if(Input.GetButton(GamePadConfig.BtnRB))
			{
				camera.fieldOfView ++;
				
				GameConstData.VR_FOV ++;
			}

			if(Input.GetButton(GamePadConfig.BtnLB))
			{
				camera.fieldOfView --;

				GameConstData.VR_FOV --;
			}
		}
	}
}
