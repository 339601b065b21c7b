using UnityEngine;

/// <summary>
/// Toggles a light with the G key; turnOn sets the initial state.
/// </summary>
public class Flashlight : MonoBehaviour {
	public bool turnOn=false;
	public Light flashLight;
	public AudioClip OnOffAudio;

	// Use this for initialization
	void Start () {
		if(turnOn){
			flashLight.enabled=true;
		}
		else{
			flashLight.enabled=false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.G))
		{
			turnOn=!turnOn;
			flashLightOnOff();
		}
	}
	void flashLightOnOff()
	{
		if(turnOn)
		{
			flashLight.enabled=true;
		}
		else
		{
			flashLight.enabled=false;
		}
	}
}
