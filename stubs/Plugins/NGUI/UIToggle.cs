// Replaces NGUI: UIToggle and UIToggledObjects; a toggle keeps its value, one per group is on, onChange runs on a change.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
	static public List<UIToggle> list = new List<UIToggle>();
	static public UIToggle current;

	public int group = 0;
	public bool startsActive = false;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive = true;
	bool mStarted = false;

	static public UIToggle GetActiveToggle(int group)
	{
		for (int i = 0; i < list.Count; ++i)
		{
			UIToggle toggle = list[i];
			if (toggle != null && toggle.group == group && toggle.mIsActive) return toggle;
		}
		return null;
	}

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value || optionCanBeNone) Set(value);
		}
	}

	void OnEnable()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	void Start()
	{
		if (mStarted) return;
		mIsActive = !startsActive;
		mStarted = true;
		Set(startsActive);
	}

	void OnClick()
	{
		// Only enabled gates the click here, whereas NGUI also checks that the collider is
		// enabled.
		if (enabled) value = !value;
	}

	public void Set(bool state)
	{
		if (!mStarted)
		{
			mIsActive = state;
			startsActive = state;
		}
		else if (mIsActive != state)
		{
			if (group != 0 && state)
			{
				for (int i = 0; i < list.Count; )
				{
					UIToggle cb = list[i];
					if (cb != this && cb != null && cb.group == group) cb.Set(false);
					if (list.Count != 0 && i < list.Count && list[i] != cb) continue;
					++i;
				}
			}
			mIsActive = state;
			// NGUI runs UIToggledObjects as an onChange delegate, but here Set calls it directly,
			// before and apart from onChange.
			UIToggledObjects objs = GetComponent<UIToggledObjects>();
			if (objs != null) objs.Change();
			if (current == null)
			{
				UIToggle tog = current;
				current = this;
				EventDelegate.Execute(onChange);
				current = tog;
			}
		}
	}
}

public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();
	public List<GameObject> deactivate = new List<GameObject>();

	public void Change()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		if (toggle == null) return;
		bool val = toggle.value;
		for (int i = 0; i < activate.Count; ++i)
			if (activate[i] != null) activate[i].SetActive(val);
		for (int i = 0; i < deactivate.Count; ++i)
			if (deactivate[i] != null) deactivate[i].SetActive(!val);
	}
}
