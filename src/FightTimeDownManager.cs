/*
 * Plays a countdown by showing each object in list in turn, for 0.8 seconds each with its
 * TweenScale restarted, then calls FightTimeDownOver on the room's UI manager. Setting isRefresh
 * starts a run, and curIndex carries the position between the chained coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FightTimeDownManager : BaseWin
{
	public List<GameObject> list;

	public bool isRefresh;

	private int curIndex;

	private bool isOnAnim;

	private float delayTime = 0.8f;

	private void Start()
	{
	}

	private void Update()
	{
		if (this.isRefresh)
		{
			// A refresh requested while a run is in progress is dropped, because the flag is
			// cleared either way.
			if (!this.isOnAnim)
			{
				this.isOnAnim = true;
				this.ReStartTimeDown();
			}
			this.isRefresh = false;
		}
	}

	private void ReStartTimeDown()
	{
		base.StartCoroutine(this.DelayClose(this.curIndex));
	}

	public void ResetToBegin()
	{
		int i = this.list.Count;
		// Hides every object with its tween rewound; curIndex is left as it is.
		while (--i > -1)
		{
			this.list[i].GetComponent<TweenScale>().ResetToBeginning();
			this.list[i].GetComponent<TweenScale>().enabled = true;
			this.list[i].SetActive(false);
		}
	}

	private IEnumerator DelayClose(int vIndex)
	{
		this.list[this.curIndex].SetActive(true);
		this.list[this.curIndex].GetComponent<TweenScale>().ResetToBeginning();
		this.list[this.curIndex].GetComponent<TweenScale>().enabled = true;
		yield return new WaitForSeconds(this.delayTime);
		this.list[this.curIndex].SetActive(false);
		this.curIndex++;
		// Other coroutines on this component are stopped before the next step starts, so only the
		// new one runs. Example: with three objects, the countdown finishes after about 2.4
		// seconds.
		base.StopAllCoroutines();
		if (this.curIndex >= this.list.Count)
		{
			this.isOnAnim = false;
			this.curIndex = 0;
			GameFightUiManager uiManager = NewRoom.RoomManager.Inst.uiManager;
			if (uiManager != null)
			{
				uiManager.FightTimeDownOver();
			}
		}
		else
		{
			this.ReStartTimeDown();
		}
		yield break;
	}
}
