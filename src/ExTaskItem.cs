using UnityEngine;

/// <summary>
/// Shows the text of one bonus challenge.
/// </summary>
public class ExTaskItem : MonoBehaviour {
    public UILabel taskDes;

	// Use this for initialization
	void Start () {
	
	}

	public void UpdateUI(string str){
		taskDes.text = str;
	}
	
	// Update is called once per frame
	void Update () {
	
	}



}
