using System.Collections.Generic;
using UnityEngine;

namespace NewChat.part
{
	/// <summary>
	/// The private chat tab's list of friends and strangers (through a WinSingleChatScroll). It
	/// keeps the player whose conversation is open (TargetId) and each shown entry by player id
	/// (ItemDic), so a new message can mark its entry unread.
	/// </summary>
	public class ChatSingleManager : MonoBehaviour
	{
		public WinSingleChatScroll friendScroll;

		int _targetId = 0;
		Dictionary<int, FriendChatItem> _itemDic = new Dictionary<int, FriendChatItem>();
		Callback<int> _onItemClick;
		WinNewChat _winNewChat;

		public int TargetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}

		public Dictionary<int, FriendChatItem> ItemDic
		{
			get { return _itemDic; }
		}

		public WinNewChat winNewChat
		{
			get { return _winNewChat; }
		}

		/// <summary>
		/// onItemClick is called with the player id of a clicked entry.
		/// </summary>
		public void Init(Callback<int> onItemClick, WinNewChat winNewChat)
		{
			_onItemClick = onItemClick;
			_winNewChat = winNewChat;
			friendScroll.onCallback = OnItemClick;
			friendScroll.OnRefreshEvent = OnItemRefresh;
		}

		/// <summary>
		/// Shows the friends, then the strangers, from the friend data.
		/// </summary>
		public void LoadList()
		{
			FriendManager friendManager = GameProData.Inst().mFriendManager;
			List<FriendData> list = new List<FriendData>(friendManager.mFriendList.Values);
			list.AddRange(friendManager.mStrangeList.Values);
			friendScroll.Init(list);
			friendScroll.ResetList();
		}

		/// <summary>
		/// Loads the list and opens the conversation of TargetId when one is set.
		/// </summary>
		public void RefreshData()
		{
			LoadList();
			if (_targetId != 0)
				OnItemClick(_targetId);
		}

		/// <summary>
		/// Leaving the private tab closes the open conversation.
		/// </summary>
		public void Reset()
		{
			_targetId = 0;
		}

		void OnItemClick(int playerId)
		{
			if (_onItemClick != null)
				_onItemClick(playerId);
		}

		/// <summary>
		/// The list reuses its entries, so an entry is first taken off the id it showed before.
		/// </summary>
		void OnItemRefresh(FriendChatItem item)
		{
			List<int> oldIds = new List<int>();
			foreach (KeyValuePair<int, FriendChatItem> pair in _itemDic)
			{
				if (pair.Value == item)
					oldIds.Add(pair.Key);
			}
			for (int i = 0; i < oldIds.Count; i++)
				_itemDic.Remove(oldIds[i]);
			_itemDic[item.PlayerId] = item;
		}
	}
}
