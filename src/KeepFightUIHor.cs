/*
 * Zeroes the object's world z rotation every frame while keeping x and y, so it stays level.
 */
using UnityEngine;

public class KeepFightUIHor : MonoBehaviour 
{
	private Transform thisTf;

	void Awake()
	{
		thisTf = this.transform;
	}

	void Update () 
	{
		Vector3 euler = thisTf.eulerAngles;
		euler.z = 0;
		thisTf.eulerAngles = euler;
	}
}
