/*
 * Copies lookcam's local z rotation onto this object every frame while keeping its own local x and
 * y.
 */
using UnityEngine;

public class keepWponCam : MonoBehaviour {

	public Transform lookcam;

	private Transform thisTf;

	void Awake()
	{
		thisTf = this.transform;

		// When Cardboard VR mode is on, moves the object once to a fixed local offset.
		if (Cardboard.SDK.VRModeEnabled) 
		{
			transform.localPosition =new Vector3(0.02f,0f,0.07f);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		Vector3 euler = thisTf.localEulerAngles;
		euler.z = lookcam.localEulerAngles.z;
		thisTf.localEulerAngles = euler;
	}
}
