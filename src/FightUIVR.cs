/*
 * Holds inspector-assigned FPS text and main camera references and has no behaviour of its own.
 */
using UnityEngine;

public class FightUIVR : MonoBehaviour 
{
	public GameObject gobjTxtFPS;
	public Camera cameraMain;
}
