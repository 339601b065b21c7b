/*
 * Plays a TweenPosition on the child found at this object's name plus "/Camera/Sprite" and
 * destroys the object when the tween finishes. Setting UpPromptTxt writes the text into the Label
 * under that child.
 */
using UnityEngine;

public class UpPrompt : MonoBehaviour {

	private string _UpPromptTxt = string.Empty;

	public string UpPromptTxt
    {
			get{ return _UpPromptTxt;}

			set
			{
				_UpPromptTxt = value;
				GameObject.Find (this.gameObject.name+"/Camera/Sprite/Label").GetComponent<UILabel>().text = _UpPromptTxt;
			}
    }

	void Start () 
	{
		TweenPosition _tweenposition = GameObject.Find (this.gameObject.name+"/Camera/Sprite").GetComponent<TweenPosition>();
		// Without a TweenPosition, this script never destroys the object.
		if(_tweenposition)
		{
			EventDelegate.Add(_tweenposition.onFinished, OnTweenComplete);
			_tweenposition.PlayForward();
		}

	}


	void Update () 
	{
		
	}

	private void OnTweenComplete()
	{
		Destroy (this.gameObject);
	}
}
