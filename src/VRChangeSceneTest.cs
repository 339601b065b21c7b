using UnityEngine;

public class VRChangeSceneTest : MonoBehaviour 
{
	public string toName;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void Invoke_ChangeScene()
	{
		// toName must match a scene included in the build.
		Application.LoadLevel(toName);
	}
}
