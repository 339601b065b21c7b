/*
 * Reads a JSON array of version strings from a Resources text file, using a smaller list on
 * devices with under 1024 MB of memory, and exposes it as a forward-only cursor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AppStart.Version;

public class Preload
{
	private List<Version> _preload = new List<Version>();
	private int index = -1;
	
	public List<Version> preload
	{
		get
		{
			return _preload;
		}
	}
	
	public int count
	{
		get
		{
			return _preload.Count;
		}
	}
	
	public int current
	{
		get
		{
			return index;
		}
	}
	
	public bool HasNext
	{
		get
		{
			return _preload.Count > index + 1;
		}
	}
	
	public Version Next
	{
		get
		{
			// Next advances before reading, so starting from -1 the first call returns element 0;
			// callers check HasNext first.
			index ++;
			return _preload [index];
		}
	}
	
	public void Load()
	{
		_preload.Clear ();
		index = -1;
		string file = "data/preload";
		
		if (SystemInfo.systemMemorySize < 1024)
		{
			file = "data/preloadlow";
		}
			
		string txt = Resources.Load<TextAsset> (file).ToString ();
		
		if (txt != null)
		{
			ArrayList parsed = MiniJsonExtensions.arrayListFromJson (txt);
			
			int len = parsed.Count;
			
			for(int i = 0; i < len; i++)
			{
				_preload.Add (new Version (parsed [i].ToString ()));
			}
		}
	}
}
