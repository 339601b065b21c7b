/*
 * Empty component whose Start and Update callbacks contain no code.
 */
using UnityEngine;

public class QualifyingSelectMode : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
}
