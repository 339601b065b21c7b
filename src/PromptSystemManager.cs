/*
 * Persistent scene object that shows queued prompts one at a time. Start subscribes to the queue's
 * callback. That callback only sets a flag when nothing is showing, and the next Update then pulls
 * from the queue. Each shown prompt starts a coroutine that waits ShowTime, destroys the prompt
 * object, waits 0.1 s and pulls the next one. isOnShow therefore stays true until the queue runs
 * empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PromptSystemManager : MonoBehaviour
{
	public enum PromptType
	{
		Achieve
	}
	
	public GameObject AchievePromptPrefab;
	
	private PromptElem _curData;
	
	private bool isOnShow = false;
	
	private bool isGetData = false;
	private GameObject _curGameObject = null;
	// Use this for initialization
	void Start ()
	{
		DontDestroyOnLoad (this.gameObject);
		DataPromptSystemManager.Inst._getPromptData += OnGetPromptData;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isGetData)
		{
			StartShowPrompt ();
			isGetData = false;
		}
	}
	
	private void OnGetPromptData ()
	{
		if (!isOnShow)
		{
			
			// The callback only sets a flag, so display always starts from Update.
			isGetData = true;
		}
	}
	
	private void StartShowPrompt ()
	{
		if (!isOnShow)
		{
			ShowNextPrompt ();
		}
	}
	
	private void ShowPrompt (PromptElem vData)
	{
		// A type with no case creates no object but still goes through the delay before the next
		// prompt.
		switch (vData.type)
		{
		case PromptType.Achieve:
			ShowAchievePrompt (vData);
			break;
		}
		
		StartCoroutine (DelayToNextPrompt ());
	}
	
	private void ShowNextPrompt ()
	{
		_curData = DataPromptSystemManager.Inst.GetNextData ();
		if (_curData != null)
		{
			ShowPrompt (_curData);
			
			
		} else
		{
			
			// Queue drained; the next arrival can start a new showing.
			isOnShow = false;
		}
	}
	
	private IEnumerator DelayToNextPrompt ()
	{
		// StartCoroutine runs this body synchronously up to its first yield, so isOnShow is
		// already true when ShowPrompt returns.
		isOnShow = true;
		float vTime = 0;
		if (_curData != null)
		{
			vTime = _curData.ShowTime;
		}
		yield return new WaitForSeconds (vTime);
		if (_curGameObject != null)
		{
			GameObject CloneObj = _curGameObject;
			Destroy (CloneObj);
		}
		yield return new WaitForSeconds (0.1f);
		ShowNextPrompt ();
		yield break;
	}
	
	private void ShowAchievePrompt (PromptElem vData)
	{
		_curGameObject = (GameObject)Instantiate (AchievePromptPrefab);
		_curGameObject.transform.parent = this.gameObject.transform;
		_curGameObject.transform.localScale = Vector3.one;
		_curGameObject.transform.localPosition = Vector3.zero;
		_curGameObject.GetComponent<AchievePromptManager> ()._data = vData;
	}
}
