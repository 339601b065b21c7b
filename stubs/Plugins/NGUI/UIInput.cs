// Replaces NGUI: UIInput and UIInputOnGUI; an input keeps its value shown on its label (its default text, the label's own, while empty), with change and submit events.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	static public UIInput current;
	static public UIInput selection;

	public UILabel label;
	public Color activeTextColor = Color.white;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField]
	protected string mValue = "";
	protected string mDefaultText = "";
	protected bool mDoInit = true;

	public string defaultText
	{
		get { return mDefaultText; }
		set
		{
			Init();
			mDefaultText = value ?? "";
			UpdateLabel();
		}
	}

	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (mValue == v) return;
			mValue = v;
			UpdateLabel();
			if (current == null)
			{
				current = this;
				EventDelegate.Execute(onChange);
				current = null;
			}
		}
	}

	public string text
	{
		get { return value; }
		set { this.value = value; }
	}

	public bool isSelected
	{
		get { return selection == this; }
		set
		{
			if (value) selection = this;
			else if (selection == this) selection = null;
		}
	}

	public void Submit()
	{
		if (current == null)
		{
			current = this;
			EventDelegate.Execute(onSubmit);
			current = null;
		}
	}

	// As NGUI's: the label's text in the view is the default (hint) text, shown again when the value is emptied.
	protected void Init()
	{
		if (mDoInit && label != null)
		{
			mDoInit = false;
			mDefaultText = label.text;
		}
	}

	public void UpdateLabel()
	{
		if (label == null) return;
		Init();
		label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
	}
}

public class UIInputOnGUI : MonoBehaviour
{
}
