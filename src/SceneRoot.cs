/*
 * Holds the UI camera that ManagerScene.LoadScene passes to the VR UI controller.
 */
using UnityEngine;

public class SceneRoot : MonoBehaviour 
{
	public UICamera uicamera;
}
