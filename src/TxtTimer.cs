/*
 * Counts elapsed time each frame once StartCD stores a duration and callbacks, reporting remaining
 * and elapsed time, each whole second crossed, and reaching the duration.
 */
using UnityEngine;
using System;

public class TxtTimer : MonoBehaviour
{

	private float maxTime;

	private Action<int> onRrereshPerSecond;

	private Action onEnd;

	public Action<float, float> onUndateLife;
	private float curLifeTime;

	private bool showing;
	private float startTime;
	
	public void StartCD(float time, Action<int> refreshPerSecond, Action onEnd)
	{
		
		maxTime = time;
		onRrereshPerSecond = refreshPerSecond;
		this.onEnd = onEnd;
		
		showing = true;
		curLifeTime = 0;
		startTime = Time.time;
		if (refreshPerSecond != null)
		{
			refreshPerSecond(0);
		}
	}

	void Update()
	{
		if (showing)
		{
			// Comparing floored elapsed time before and after adding deltaTime detects a crossed
			// second; e.g. 0.9 plus 0.2 floors to 0 then 1, so the callback gets 1.
			int lastSecend = Mathf.FloorToInt(curLifeTime);
			curLifeTime += Time.deltaTime;
			
			int curSecend = Mathf.FloorToInt(curLifeTime);
			if (onUndateLife != null)
			{
				onUndateLife(maxTime - curLifeTime, curLifeTime);
			}
			
			
			if (lastSecend < curSecend && onRrereshPerSecond != null)
			{
				onRrereshPerSecond(curSecend);
			}
			if (curLifeTime >= maxTime && onEnd != null)
			{
				onEnd ();
				showing =false;
			}
		}
	}
}
