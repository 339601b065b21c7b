using UnityEngine;

/// <summary>
/// Empty behaviour with no effect on the scene.
/// </summary>
public class testdaili : MonoBehaviour {

	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
