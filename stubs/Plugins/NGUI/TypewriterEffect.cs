// Replaces NGUI: TypewriterEffect, which shows a label's text a few characters at a time and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	UILabel mLabel;
	string mFullText = "";
	int mCurrentOffset = 0;
	float mNextChar = 0f;
	bool mReset = true;
	bool mActive = false;

	public bool isActive { get { return mActive; } }

	public void ResetToBeginning()
	{
		Finish();
		mReset = true;
		mActive = true;
		mNextChar = 0f;
	}

	public void Finish()
	{
		if (mActive)
		{
			mActive = false;
			if (!mReset)
			{
				mCurrentOffset = mFullText.Length;
				mLabel.text = mFullText;
			}
			EventDelegate.Execute(onFinished);
		}
	}

	void OnEnable()
	{
		mReset = true;
		mActive = true;
	}

	void Update()
	{
		if (!mActive) return;
		if (mReset)
		{
			mCurrentOffset = 0;
			mReset = false;
			mLabel = GetComponent<UILabel>();
			mFullText = mLabel != null ? mLabel.text : "";
			mNextChar = RealTime.time;
		}
		if (mLabel == null)
		{
			mActive = false;
			return;
		}
		while (mCurrentOffset < mFullText.Length && mNextChar <= RealTime.time)
		{
			// Every character counts here, markup included, whereas NGUI steps over encoded
			// symbols such as color tags and waits longer after punctuation.
			++mCurrentOffset;
			mNextChar += 1f / Mathf.Max(1, charsPerSecond);
		}
		mLabel.text = mFullText.Substring(0, mCurrentOffset);
		if (mCurrentOffset >= mFullText.Length)
		{
			mLabel.text = mFullText;
			EventDelegate.Execute(onFinished);
			mActive = false;
		}
	}
}
