/*
 * Empty component whose Start and Update bodies contain no code.
 */
using UnityEngine;

public class QualifyingSeasonTimePanel : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	}
}
