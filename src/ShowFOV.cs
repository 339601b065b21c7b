/*
 * Writes the given camera's field of view into this object's TextMesh every frame, e.g. "FOV:60".
 */
using UnityEngine;

public class ShowFOV : MonoBehaviour {

	public Camera camera;
	
	private TextMesh text;

	void Awake()
	{
		text = this.GetComponent<TextMesh>();
	}
	
	void Update () 
	{
		text.text = "FOV:" + camera.fieldOfView.ToString();
	}
}
