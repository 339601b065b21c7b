// Replaces NGUI: UIProgressBar and UISlider, keeping a 0..1 value shown by the foreground widget's fill; onChange runs on a change.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	static public UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField]
	protected UIWidget mFG;
	[SerializeField]
	protected float mValue = 1f;

	public UIWidget foregroundWidget
	{
		get { return mFG; }
		set { mFG = value; }
	}

	public float value
	{
		get { return mValue; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mValue == val) return;
			mValue = val;
			UIBasicSprite sprite = mFG as UIBasicSprite;
			// Only a filled sprite shows the value here, whereas NGUI also resizes any other
			// foreground widget along the fill direction.
			if (sprite != null && sprite.type == UIBasicSprite.Type.Filled) sprite.fillAmount = val;
			if (current == null)
			{
				current = this;
				EventDelegate.Execute(onChange);
				current = null;
			}
		}
	}

	public float alpha
	{
		get
		{
			if (mFG != null) return mFG.alpha;
			UIWidget w = GetComponent<UIWidget>();
			return w != null ? w.alpha : 1f;
		}
		set
		{
			if (mFG != null) mFG.alpha = value;
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) w.alpha = value;
		}
	}
}

public class UISlider : UIProgressBar
{
}
