using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Holds the mode list keyed by listid and builds the room-creation views from it: default
/// selections, per-group mode ids and the whole group sequence, plus an open check. Visibility
/// needs hide != 0. International rows also depend on the shared static
/// NetReceivePhotonServer.mInternationalShow.
/// </summary>
public class ModelistXToData : DataBasicXml
{
	private Dictionary<int, Modelist> _dic;
	public ModelistXToData()
	{
		_dic = new Dictionary<int, Modelist>();
 		GetXmlFromPath("modelist");
		LoadXmlDataToDic<Modelist>(XmlsManager.Xml.modelist, OnParseElement);
    }

	public Dictionary<int,Modelist> dic 
	{
		get
		{
			return _dic;
		}
	}
    
	protected override void OnParseElement(ScriptableBase elem)
	{
		Modelist em = elem as Modelist;
		// Keyed by listid, not id; a repeated listid overwrites the earlier row.
		_dic[em.listid] = em;
	}

	protected override void dataToMyClass(XmlNode childxml)
	{
		base.dataToMyClass(childxml);
		
		Modelist em = new Modelist();
		em.Parse(childxml);
		
		_dic[em.listid] = em;
	}
	
	public Modelist GetDataByID(int ID)
	{
		if(!_dic.ContainsKey(ID))
		{
			return null;
		}
		return dic[ID];
	}

	/// <summary>
	/// 创建房间时，获取创建房间界面上默认选中的模式
	/// </summary>
	public List<int> GetSelectList()
	{
		List<int> mSelectList = new List<int>();

		// Collects the listid of every row whose defaultselectmodel is exactly 1, in dictionary
		// enumeration order.
		foreach (Modelist item in _dic.Values)
		{
			if (item != null && item.defaultselectmodel == 1)
			{
				mSelectList.Add(item.listid);
			}
		}

		return mSelectList;
	} 

	/// <summary>
	///  创建房间时，获取对应模式Group下的玩法列表
	/// </summary>
	public List<int> GetGroupList(int GroupId ,bool isAddInternational = true)
	{
		List<int> grouplist = new List<int> ();

		foreach (Modelist item in _dic.Values)
		{
			if (item != null)
			{
				// A row qualifies when its grouplable equals GroupId and hide is nonzero.
				// International rows are added only when the server flag is 1 and
				// isAddInternational is true.
				if (item.grouplable.Equals(GroupId) && item.hide != 0)
				{
					if(item.international == 0)
					{
						grouplist.Add(item.listid);
					}
					else if(NetReceivePhotonServer.mInternationalShow == 1 && isAddInternational)
					{
						grouplist.Add(item.listid);
					}
				}
			}
		}

		return grouplist;
	}

	/// <summary>
	///  创建房间时，获取整个排列顺序
	/// </summary>
	public Dictionary<WinRoomCell.RoomTypeList,List<int>> GetSequence( bool isAddInternational = true)
	{
		// The highest group is taken from the grouplable of the last row enumerated. For example,
		// a last row with grouplable 3 makes groups 1 to 3 scanned. With no rows, index Count - 1
		// is -1 and throws.
		List<Modelist> lastObj = new List<Modelist>(_dic.Values);
		int TypeGroup = lastObj[lastObj.Count - 1].grouplable;
		Dictionary<WinRoomCell.RoomTypeList, List<int>> mList = new Dictionary<WinRoomCell.RoomTypeList, List<int>>();
		for (int i = 1; i <= TypeGroup; i++) 
		{
			int mValue = 0;
			List<int> mGroup = new List<int>();
			foreach (Modelist item in _dic.Values)
			{
				if (item != null)
				{
					if (item.grouplable.Equals(i) && item.hide != 0)
					{
						if(item.international == 0)
						{
							mGroup.Add(item.listid);
							mValue = item.grouplable;
						}
						else if(NetReceivePhotonServer.mInternationalShow == 1 && isAddInternational)
						{
							mGroup.Add(item.listid);
							mValue = item.grouplable;
						}
					}
				}
			}

			// mValue stays 0 when no visible row matched, so empty groups get no entry. Group 1
			// maps to RoomTypeList value 0.
			if(mValue != 0)
			{
				mList.Add((WinRoomCell.RoomTypeList)(mValue - 1),mGroup);
			}
		}
		return mList;
	}

	public bool CurModeisOpen(int modeId)
	{
		foreach (Modelist item in _dic.Values)
		{
			if (item != null)
			{
				if (item.listid.Equals(modeId) && item.hide != 0)
				{
					// Here only international == 1 needs the server flag. Any other international
					// value counts as open.
					if(item.international == 1)
					{
						if(NetReceivePhotonServer.mInternationalShow == 1)
						{
							return true;
						}
					}
					else
					{
						return true;
					}
				}
			}
		}

		return false;
	}
}
