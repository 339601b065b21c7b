/*
 * Counts asset loads per type and name, both per instance and in one static record shared by all
 * instances, so a cached asset is released only once no instance counts it. LoadAsset adds to both
 * records when the cache returns an object. Clear(type, name) subtracts one from both and releases
 * the asset from AssetCache when the shared count reaches zero. The GC variants then call
 * Asset.UnloadUnusedAssets and Asset.GC.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace AssetLoader
{
	public class AssetUse
	{
			public class Record
			{
				/// <summary>
				/// Inner dictionaries and name entries are never removed, so names that drop to
				/// zero stay as entries.
				/// </summary>
				private Dictionary<AssetType, Dictionary<string, int>> _dic = new Dictionary<AssetType, Dictionary<string, int>>();
				public Dictionary<AssetType, Dictionary<string, int>> dic {get { return _dic; }}
				public Record()
				{
					
				}
				public int GetRecord(AssetType type, string name)
				{
					if(_dic.ContainsKey(type) && _dic[type].ContainsKey(name))
						return _dic[type][name];
					return 0;
				}
				public void AddRecord(AssetType type, string name)
				{
					if(!_dic.ContainsKey(type))
						_dic.Add(type, new Dictionary<string, int>());
					if(!_dic[type].ContainsKey(name))
						_dic[type].Add(name, 0);
					_dic[type][name]++;
				}
				public int RemoveRecord(AssetType type, string name)
				{
					return RemoveRecord(type, name, 1);
				}
				public int RemoveRecord(AssetType type, string name, int num)
				{
					if(_dic.ContainsKey(type) && _dic[type].ContainsKey(name))
					{
						// Clamps at zero: a count of 2 minus num 5 gives 0.
						_dic[type][name] = Mathf.Max(0, _dic[type][name] - num);
						return _dic[type][name];
					}
					// An unrecorded name also yields 0, the same as a count that reached zero.
					return 0;
				}
				public void Clear()
				{
					_dic.Clear();
				}
			}

			private Record _curRcord = new Record();
			/// <summary>
			/// Holds the sum of the counts in every instance's record.
			/// </summary>
			private static Record used = new Record();
			
			public AssetUse()
			{
				
			}
#region 加载
		public virtual UnityEngine.Object LoadAsset(AssetType type, string name)
		{
			UnityEngine.Object obj = AssetCache.Inst.LoadAsset(type, name);
			// Null results are not counted.
			if(obj != null)
			{
				used.AddRecord(type, name);
				_curRcord.AddRecord(type, name);
			}
			return obj;
		}
		
		public virtual void Clear()
		{
			// Subtracts this instance's whole count for each name from the shared record, but
			// releases nothing from the cache.
			Dictionary<AssetType, Dictionary<string, int>> dic = _curRcord.dic;
			foreach(KeyValuePair<AssetType, Dictionary<string, int>> pairDic in dic)
			{
				foreach(KeyValuePair<string, int> pairStrNum in pairDic.Value)
				{
					used.RemoveRecord(pairDic.Key, pairStrNum.Key, pairStrNum.Value);
					//已经没有了
					if(used.GetRecord(pairDic.Key, pairStrNum.Key) == 0)
					{
					}
				}
			}
			_curRcord.Clear();
		}
		
		public virtual void Clear(AssetType type, string name)
		{
			_curRcord.RemoveRecord(type, name);
			// A name that was never recorded also returns 0, so it is still passed to ClearByName.
			if(used.RemoveRecord(type, name) == 0)//已经没有了
			{
				AssetCache.Inst.ClearByName(type, name);
			}
		}
		public virtual void ClearAndGC(AssetType type, string name)
		{
			_curRcord.RemoveRecord(type, name);
			if(used.RemoveRecord(type, name) == 0)//已经没有了
			{
				AssetCache.Inst.ClearByName(type, name);
				GC();
			}
		}
		
		public virtual void ClearAndGC()
		{
			Clear();
			GC();
		}

		public virtual void ClearAndGCToModel()
		{
			Clear();
			GC();
		}

		public static void ClearDic()
		{
			used.Clear();
		}
		/// <summary>
		/// Releases every name in the shared record, including names other instances still count,
		/// then resets that record.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
			Dictionary<AssetType, Dictionary<string, int>> dic = used.dic;
			foreach(KeyValuePair<AssetType, Dictionary<string, int>> pairDic in dic)
			{
				foreach(KeyValuePair<string, int> pairStrNum in pairDic.Value)
				{
					AssetCache.Inst.ClearByName(pairDic.Key, pairStrNum.Key);
				}
			}
			used.Clear();
			GC();
		}

		public static void GC()
		{
			Asset.UnloadUnusedAssets();
			Asset.GC();
		}
#endregion
	}
}
