/*
 * Holds one inspector-assigned FPS text object for the Cardboard fight UI and has no behaviour of
 * its own.
 */
using UnityEngine;

public class FightUICardboard : MonoBehaviour 
{
	public GameObject gobjTxtFPS;
}
