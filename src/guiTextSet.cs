/*
 * Fills the attached GUIText with the control help text on start.
 */
using UnityEngine;

public class guiTextSet : MonoBehaviour {

	void Start () {
		guiText.text = "\nArrow Keys: Move\nLeft Shift: Sneak\nZ: Use Switch\nX: Attract Attention";
	}
	
}
