using UnityEngine;

public class TestUIScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Logs the NGUI hovered object every frame, and throws when nothing is hovered.
        Debug.Log(UICamera.hoveredObject.name);
	}
}
