using UnityEngine;

public class TestFire : MonoBehaviour {

    public MuzzleFlash mf;
    public Transform tfTarget;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Left mouse click plays the muzzle flash toward tfTarget.
        if (Input.GetMouseButtonDown(0))
            mf.Show(tfTarget, 0);
	}
}
