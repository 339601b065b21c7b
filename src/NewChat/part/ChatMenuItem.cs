/*
 * Shows a popup of actions for another player's chat entry and sends the chosen request. SetShow
 * builds the label list, reuses or clones ChatMenuItem rows, and sizes the background.
 * OnClickButton picks the action by matching the clicked row's name against localized texts. The
 * menu hides after any action, on a background click, or on the close broadcast.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NewChat.part
{
	[Serializable]
	public class ChatMenuItem : MonoBehaviour
	{
		public UILabel title;
		public GameObject self;

		private string _name;

		/// <summary>
		/// Sets only the label text. The row's action is decided by its GameObject name, which
		/// ChatMenuManager sets.
		/// </summary>
		public void Init(string name)
		{
			_name = name;
			title.text = _name;
		}
	}

	public class ChatMenuManager :MonoBehaviour
	{
		
		public ChatMenuItem cloneItem;
		public UISprite bgSprite;
		public GameObject self;
		private List<ChatMenuItem> _list;
		private ChatData _vData;

		int BottomY = 30;
		int RowHeight = 50;

		void Awake()
		{
			// Replaces any inspector value with this component's own object.
			self = gameObject;
		}

		void Start()
		{
			Broadcast.BroadcastMsg.Instance.AddListener(ReceiveMsg.RECEIVE_CHAT_MENU_ITEM_CLOSE.ToString(), OnCloseMenu);
			// The assignment replaces any click handler already on the background.
			UIEventListener.Get(bgSprite.gameObject).onClick = OnClickClose;
		}

		void OnDestroy()
		{
			Broadcast.BroadcastMsg.Instance.ReleaseListener(ReceiveMsg.RECEIVE_CHAT_MENU_ITEM_CLOSE.ToString(), OnCloseMenu);
		}

		public void OnCloseMenu()
		{
			self.SetActive(false);
		}

		public void SetShow(ChatData vData)
		{
			_vData = vData;

			string[] arr = {LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_0),
				LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_1),
				LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_2),
				LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_3),
				LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_4),
				LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_5),
				LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_6),
                LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_7),};
			// Of the eight texts, entries 0, 3 and 4 are dropped, and entry 7 stays only when
			// mChatProhibitState is nonzero. That leaves four or five rows: 1, 2, 5, 6 and
			// possibly 7. Remove drops the first matching string.
			List<string> arrBuffer = new List<string> (arr);
			arrBuffer.Remove (arr[0]);
			arrBuffer.Remove (arr [3]);
			arrBuffer.Remove(arr[4]);
			if (GameProData.Inst().mChatProhibitState == 0)
            {
				arrBuffer.Remove (LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_7));
            }

			string[] notes = arrBuffer.ToArray ();
			if (_list == null)
				_list = new List<ChatMenuItem>();
			int i = -1;
			int len = notes.Length;
			GameObject go = null;
			ChatMenuItem item = null;
			while (++i < len)
			{
				// Rows are pooled by index. Existing rows are relabeled, new ones are cloned at y
				// = 30 + 50·i (row 3 lands at 180), and rows past the count are hidden.
				if (i < _list.Count)
				{
					_list[i].Init(notes[i]);
					_list[i].gameObject.SetActive(true);
				}
				else							
				{
					go = GTool.CreateCloneItem(self.transform, cloneItem.transform).gameObject;
					
					// The name must equal the label, because OnClickButton dispatches on it.
					// Reused rows keep the name they were given when cloned.
					go.name = notes[i];
					go.SetActive(true);
					go.transform.localPosition = new Vector3(0, BottomY + RowHeight * i, 0);
					UIEventListener.Get(go).onClick = OnClickButton;
					
					item = go.GetComponent<ChatMenuItem>();
					if (item != null)
					{
						item.Init(notes[i]);
						_list.Add(item);
					}
				}
			}
			
			for (;i < _list.Count; i++)
			{
				_list[i].gameObject.SetActive(false);
			}
			// Five rows give a height of 5 × 50 + 12 = 262.
			bgSprite.height = len * RowHeight + 12;
						
			self.SetActive(true);
		}

		void OnClickButton(GameObject go)
		{
			if (go.name == LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_1))
			{//黑名单
				NetSendAddOtherToBlack mNetSendAddOtherToBlack = new NetSendAddOtherToBlack(_vData.playerID, _vData.name);
			}
            else if (go.name == LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_2))
            {//好友
				NeSendApplyAddFriendOther mapply = new NeSendApplyAddFriendOther (_vData.playerID.ToString (), string.Empty, string.Empty, true);
            }
            else if (go.name == LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_5))
            {//私聊
				// A player who is not a friend is first added as a stranger, with their ID, name,
				// VIP level, level and icon, before the single chat opens.
				if (!GameProData.Inst ().mFriendManager.CheckIsInFriendList (_vData.playerID))
				{
					FriendData mFriendData = new FriendData ();
					mFriendData.friendId = _vData.playerID;
					mFriendData.name = _vData.name;
					mFriendData.vipLevel = _vData.vipLv;
					mFriendData.level = _vData.lv;
					mFriendData.icon =_vData.icon;
					GameProData.Inst ().mFriendManager.AddStrange (mFriendData);
				}
				GameRunningData.Instance.OpenChatWin (ChatType.Chat_Single, _vData.playerID);
            }
            else if (go.name == LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_6))
            {
                // Opens the info window first, then requests that player's data.
                CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.OtherPlayerInfo);
                NetSendGetOtherPlayerDataForRankList mSendGetData = new NetSendGetOtherPlayerDataForRankList(_vData.playerID);
            }
			else if (go.name == LanguageManager.GetText (LanguageKey.WINNEWCHAT_MANAGER_7)) {
				new NetSendSetProhibitChat(_vData.playerID);
				InfoQueue.I.Enqueue (LanguageManager.GetText (LanguageKey.WINNEWCHAT_MANAGER_8));
			}
            else
            {
				// Any other row shows the not-open tip.
				TipExpand.AddTipMsg (this, TipType.DEFAULT, new object[]{LanguageManager.GetText(LanguageKey.WINNEWCHAT_UN_OPEN)}, null, null);
            }
			// Every click closes the menu, whichever action ran.
			self.SetActive (false);
		}

		void OnClickClose(GameObject obj)
		{
			self.SetActive(false);
		}




	}
	
} 
