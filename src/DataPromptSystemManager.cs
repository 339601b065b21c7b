/*
 * Lazily created singleton holding a FIFO queue of prompts. AddAchievePromptData appends a prompt
 * and then raises _getPromptData. GetNextData removes and returns the oldest prompt, or null when
 * the queue is empty.
 */
using System.Collections.Generic;
public class DataPromptSystemManager
{
	
	public delegate void GetPromptData();
	
	public GetPromptData _getPromptData;
	private static DataPromptSystemManager _Inst;
	
	public static DataPromptSystemManager Inst
	{
		get
		{
			if (_Inst == null)
			{
				_Inst = new DataPromptSystemManager ();
			}
			return _Inst;
		}
	}
	
	private List<PromptElem> _list = new List<PromptElem> ();
	
	
	public void AddAchievePromptData (PromptElem vData)
	{
		// Prompts that arrive before the static data is complete are dropped, not queued.
		if (!GameStaticData.IsDataComplete)
		{
			return;
		}
		_list.Add (vData);
		
		if (_getPromptData != null)
		{
			_getPromptData ();
		}
	}
	
	public PromptElem GetNextData ()
	{
		if (_list.Count > 0)
		{
			PromptElem vElem = _list [0];
			_list.RemoveAt (0);
			return vElem;
		} 
		return null;
	}
}
