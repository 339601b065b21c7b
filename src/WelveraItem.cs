/*
 * A HudItem subclass whose Start and Update bodies are empty.
 */
using UnityEngine;

public class WelveraItem : HudItem {

	void Start () {
	
	}

	void Update () {
	
	}
}
