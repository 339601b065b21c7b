using UnityEngine;

/// <summary>
/// Unity lifecycle stubs only; this component has no behaviour.
/// </summary>
public class NewRewardUIItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
