/*
 * Draws a debug button. Each click instantiates vObj under the object named UI Root, gives the
 * clone vObj's name, and resets its local position and scale.
 */
using UnityEngine;

public class testbutton : MonoBehaviour {

	public GameObject vObj;
	// Use this for initialization
	void Start() 
	{
	}

	// Update is called once per frame
	void Update () 
	{
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(0,0,100,50),"Click"))
		{
			GameObject tt =(GameObject) Instantiate(vObj);
			tt.transform.parent = GameObject.Find("UI Root").transform;
			// The clone is found again by its generated name before being renamed, so later
			// lookups by vObj's name match it.
			GameObject yy  = GameObject.Find(tt.name);
			yy.name =vObj.name;
			yy.transform.localPosition = new Vector3(0,0,0);
			yy.transform.localScale = new Vector3(1,1,1);
		}

	
	}
}
