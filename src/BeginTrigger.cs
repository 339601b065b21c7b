using UnityEngine;

/// <summary>
/// Empty component; TriggerType.Begin is served by StartTrigger, not this class.
/// </summary>
public class BeginTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
