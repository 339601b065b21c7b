/*
 * Stores custom login records keyed by their file name, where adding a record under a name already
 * present replaces the earlier record.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomLoginData
{
	public byte FileNameLength;
	public ushort InforLength;
	public string Information;
	public string FileName;
}

public class CustomLoginDataList
{
	string m_curFileName;
	Dictionary<string, CustomLoginData> _LoginDataList = new Dictionary<string, CustomLoginData>();
	
	/// <summary>
	/// Returns null when no current file name is set or when no record is stored under it.
	/// </summary>
	public CustomLoginData CurLoginData
	{
		get
		{
			if (m_curFileName != null && _LoginDataList.ContainsKey(m_curFileName))
			{
				return _LoginDataList[m_curFileName];
			}
			return null;
		}
		
	}
	
	
	public void AddItem(CustomLoginData data)
	{	
		// A duplicate key is overwritten instead of added, since Dictionary.Add throws for a key
		// that already exists.
		if (_LoginDataList.ContainsKey(data.FileName))
		{
			_LoginDataList[data.FileName] = data;
		}
		else
		{
			_LoginDataList.Add(data.FileName, data);
		}
	}
}
