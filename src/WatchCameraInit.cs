/*
 * At Awake, keeps or removes this camera object depending on the VR mode. In Cardboard mode only
 * objects flagged isCardboradCam survive; in NibiruVR and every other mode only unflagged ones do.
 */
using UnityEngine;

public class WatchCameraInit : MonoBehaviour
{
	public bool isCardboradCam = false;

	void Awake()
	{
		switch(VRManager._Mode)
		{
			case EVRMode.VRCardboard:
				if(!isCardboradCam)
				{
					// Deactivating first stops the object from acting for the rest of the frame,
					// since the destroy only takes effect later.
					this.gameObject.SetActive(false);
					DestroyObject(this.gameObject);
				}
				break;

			case EVRMode.NibiruVR:
				if(!isCardboradCam)
				{
					return;
				}
				
				this.gameObject.SetActive(false);
				DestroyObject(this.gameObject);
				break;
			
			default:
			if(isCardboradCam)
			{
				this.gameObject.SetActive(false);
				DestroyObject(this.gameObject);
			}
			
			break;

		}
	}
}
