/*
 * Once at Awake, sets the camera's field of view to fov, unless the VR mode is Normal or the
 * camera is orthographic.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class SetVRFOV : MonoBehaviour 
{
	public float fov;
	
	void Awake () 
	{
		if(VRManager._Mode == EVRMode.Normal)
		{
			return;
		}
		
		Camera cam = GetComponent<Camera>();
		if( !cam.orthographic )
			cam.fieldOfView = fov;
	}
}
