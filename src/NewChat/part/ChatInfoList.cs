/*
 * Shows a scrolling chat log for the active tab and keeps it current from broadcast messages. Init
 * subscribes handlers for incoming chat, chat updates and system notices. OnChatCallback routes
 * each message by the current tab into CreateItemByChatData or CreateChatBySystem, which trim the
 * oldest row and append a prefab to the grid. SetTabType switches ChatList, ChatGrid and ChatItem
 * between the multi-user and single-chat widgets; these three fields are assigned only there, so a
 * tab must be set before rows are added. In the single-chat tab the log is filled only when
 * chatSingleManager reports a conversation click through OnSingleItemClick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NewChat.part
{
	public class ChatInfoList : MonoBehaviour
	{
		private enum ItemType
		{
			All,
			Single
		}

		public GameObject multyChatPart;
		public UIScrollView multyChatList;
		public UIGrid multyChatGrid;
		public GameObject multyChatItem;
		public GameObject SystemChatItem;

		public GameObject singleChatPart;
		public UIScrollView singleChatList;
		public UIGrid singleChatGrid;
		public GameObject singleChatItem;
		public GameObject resetEffect;

		/// <summary>
		/// Point at either the multy or the single widgets, as chosen in RefreshData; every
		/// row-creating method writes through these.
		/// </summary>
		private UIScrollView ChatList;
		private UIGrid ChatGrid;
		private GameObject ChatItem;

		/// <summary>
		/// Starting at None means the first SetTabType call with any other tab gets past its early
		/// return.
		/// </summary>
		ChatType _curTabType = ChatType.None;
		ItemType _curItemType;

		public WinNewChat winNewChat;
		public ChatSingleManager chatSingleManager;	

		/// <summary>
		/// Row cap. A row is removed only when the count already exceeds 30, so the list settles at
		/// 31 rows: at 30 an add makes 31, and at 31 one row is dropped and one added.
		/// </summary>
		int MaxCount = 30;
		ChatManager chatManager = GameProData.Inst().chatManager;
		List<ChatItem> _ChatItemList = new List<ChatItem>();

		public void Init()
		{
			multyChatList.onDragFinished += OnDragFinished;
			singleChatList.onDragFinished += OnDragFinished;

			// The reset button appears once the user has scrolled away from the bottom. Clicking
			// it hides the button and snaps the list back.
			UIEventListener.Get(resetEffect).onClick += (obj) =>
			{
				resetEffect.SetActive (false);
				ChatList.ResetPosition ();
			};
			//chat
			Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7708).ToString(), OnReceiveChat);

			Broadcast.BroadcastMsg.Instance.AddListener<ChatData>(ReceiveMsg.RECEIVE_CHAT_INFO_UPDATE.ToString(), OnChatCallback);

			Broadcast.BroadcastMsg.Instance.AddListener<ChatData>(MSG_HUD.SYSTEM_NOTICE.ToString(), CreateChatBySystem);

			//系统广播
			Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7016).ToString(), OnReceiveSystemChat);

			chatSingleManager.Init(new Callback<int>(OnSingleItemClick), winNewChat);
		}
		void OnDestroy()
		{
			// Clears the open conversation before unsubscribing, so chatSingleManager holds no
			// target after this window goes.
			chatSingleManager.TargetId = 0;
			multyChatList.onDragFinished -= OnDragFinished;
			singleChatList.onDragFinished -= OnDragFinished;

			Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7708).ToString(), OnReceiveChat);

			Broadcast.BroadcastMsg.Instance.ReleaseListener<ChatData>(ReceiveMsg.RECEIVE_CHAT_INFO_UPDATE.ToString(), OnChatCallback);

			Broadcast.BroadcastMsg.Instance.ReleaseListener<ChatData>(MSG_HUD.SYSTEM_NOTICE.ToString(), CreateChatBySystem);

			Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7016).ToString(), OnReceiveSystemChat);
		}
		void OnReceiveChat(MsgBase msg)
		{
			MsgChatData data = msg as MsgChatData;
			OnChatCallback(data.Chat);
		}
		void OnChatCallback(ChatData data)
		{

			// A listed conversation that is not open gets SetRead(true) on its entry. For the open
			// conversation, both the friend manager and the entry get SetRead(false), because the
			// user is already viewing it.
			int targetId = data.targetID;
			if (targetId != chatSingleManager.TargetId &&
				chatSingleManager.ItemDic.ContainsKey (targetId))
				chatSingleManager.ItemDic [targetId].SetRead (true);
			else if (targetId == chatSingleManager.TargetId &&
				chatSingleManager.ItemDic.ContainsKey (targetId)) {
				GameProData.Inst ().mFriendManager.SetRead (targetId, false);
				chatSingleManager.ItemDic [targetId].SetRead (false);
			}
			Broadcast.BroadcastMsg.Instance.Broadcast(ChatType.Chat_Single.ToString());

			// Branches are checked in order. The single tab takes only single messages: it reloads
			// the conversation list and adds a row only for the open target. The all tab takes
			// every non-single type, so system messages appear there as regular rows. Other tabs
			// take their own type. A system message on any other tab still gets a system row; for
			// example, on the guild tab it reaches the last branch.
			if (_curTabType == ChatType.Chat_Single && data.type == (int)ChatType.Chat_Single)
			{
				chatSingleManager.LoadList();
				if (chatSingleManager.TargetId == data.targetID)
					CreateItemByChatData(data);
			}
			else if (_curTabType == ChatType.Chat_ALL && data.type != (int)ChatType.Chat_Single)
			{
				CreateItemByChatData(data);
			}
			else if (_curTabType == (ChatType)data.type)
			{
				CreateItemByChatData(data);
			}
			else if (data.type == (int)ChatType.Chat_System)
			{
				CreateChatBySystem(data);
			}

			// While the reset button is showing, the user is reading older rows, so the view is
			// not moved to the newest message. Otherwise the grid is laid out again and scrolled.
			if (resetEffect.activeSelf == false)
			{
				ChatGrid.Reposition ();
				ChatList.ResetPosition ();
			}
		}

		#region 多人聊天
		public void SetTabType(ChatType type)
		{
			// Reselecting the current tab does nothing, so the log is not rebuilt.
			if (_curTabType == type)
				return;
			
			_curTabType = type;
			RefreshData();
		}

		void RefreshData()
		{
			resetEffect.SetActive (false);
			switch (_curTabType)
			{
			case ChatType.Chat_ALL:
			case ChatType.Chat_Guild:
			case ChatType.Chat_Team:
			case ChatType.Chat_Room:
			case ChatType.Chat_System:
				{
				
					winNewChat.chatSendPart.VoiceActive(true);
					_curItemType = ItemType.All;
					ChatList = multyChatList;
					ChatGrid = multyChatGrid;
					ChatItem = multyChatItem;
					chatSingleManager.Reset ();
					multyChatPart.SetActive(true);
					singleChatPart.SetActive(false);
					// Works on a copy, so the in-place sort in LoadChatList reorders only this
					// list and not chatManager's stored one.
					List<ChatData> chatList = new List<ChatData> ();
					chatList.AddRange (chatManager.ChatList[_curTabType]);
					LoadChatList (chatList);
				}
				break;
			case ChatType.Chat_Single:
				{
					// This branch only switches widgets; rows come later through
					// OnSingleItemClick.
					_curItemType = ItemType.Single;
					ChatList = singleChatList;
					ChatGrid = singleChatGrid;
					ChatItem = singleChatItem;
					multyChatPart.SetActive(false);
					singleChatPart.SetActive(true);
					chatSingleManager.RefreshData ();
				}
				break;
			default:
				break;
			}
		}

		void LoadChatList(List<ChatData> data)
		{
			// Rebuilds every row. It clears the list, then sorts the given list in place by
			// ascending time; the comparer never returns 0, so equal times compare as 1. It then
			// creates one row per entry, using the system prefab for system types.
			ClearChatList ();
			if (data != null && data.Count > 0)
			{		//sort
				data.Sort((ChatData data1,ChatData data2)=>
				{
					if (data1.time < data2.time)
						return -1;
					return 1;
				});
				int listLength = data.Count;
				for (int i = 0; i < listLength; i++)
				{
					if (i < data.Count)
					{
						if (data [i].type == ((int)ChatType.Chat_System))
							CreateChatBySystem(data[i]);
						else
							CreateItemByChatData (data [i]);
					}
				}
			}
			ChatGrid.Reposition ();
			ChatList.ResetPosition ();
		}

		public void ClearChatList()
		{
			if (_ChatItemList.Count > 0)
			{
				int length = _ChatItemList.Count;
				for (int i = 0; i < length; i++)
				{
					// DestroyImmediate removes the rows at once, so the Reposition run later in
					// the same frame lays out only the new rows.
					DestroyImmediate(_ChatItemList[i].gameObject);
				}
				_ChatItemList.Clear ();
			}
		}
		#endregion

		void OnReceiveSystemChat(MsgBase msg)
		{
			// Builds a synthetic entry with ID and playerID set to -1 and type 6. The format text
			// receives the player name, then the name found for boxId, then the name found for
			// useItemId.
			MsgBattleResultRewardAnnouncement sata = msg as MsgBattleResultRewardAnnouncement;
			ChatData _SysTemData = new ChatData();
			_SysTemData.ID = -1;
			_SysTemData.type = 6;
			_SysTemData.playerID = -1;
			_SysTemData.name = sata.playerName;
			Uibase _Box_mbs = new Uibase();
			EquipTool.GetUIBaseByID(sata.useItemId, ref _Box_mbs);
			Uibase _It_mbs = new Uibase ();
			EquipTool.GetUIBaseByID(sata.boxId, ref _It_mbs);
			_SysTemData.message = string.Format (LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ANNOUNCEMENT), _SysTemData.name, _It_mbs.name,_Box_mbs.name);

			CreateChatBySystem (_SysTemData);
		}

		void CreateChatBySystem(ChatData vData)
		{
			if (vData != null)
			{
				// System rows count against the same 31-row cap as regular rows.
				if (_ChatItemList.Count > MaxCount)
				{
					DestroyImmediate(_ChatItemList[0].gameObject);
					_ChatItemList.RemoveAt(0);
				}
				GameObject go = Instantiate(SystemChatItem) as GameObject;
				ChatGrid.AddChild(go.transform);

				ChatSystemItem Cell = go.GetComponent<ChatSystemItem>();
				_ChatItemList.Add(Cell);
				Cell.SetData(vData);
				// With more than five rows the content anchors at the bottom, so the newest row
				// stays in view. With five or fewer it starts at the top.
				if (_ChatItemList.Count > 5)
				{
					ChatList.contentPivot = UIWidget.Pivot.Bottom;
				}
				else
				{
					ChatList.contentPivot = UIWidget.Pivot.Top;
				}
			}
		}
		void CreateItemByChatData(ChatData vData)
		{
			if (vData != null)
			{
				if (_ChatItemList.Count > MaxCount)
				{
					DestroyImmediate(_ChatItemList[0].gameObject);
					_ChatItemList.RemoveAt(0);
				}
				GameObject go = Instantiate(ChatItem) as GameObject;
				ChatGrid.AddChild(go.transform);

				ChatItem Cell = go.GetComponent<ChatItem>();
				// A click on this row passes the row's data to the window's OnTipClick.
				Cell.clickCallback = winNewChat.OnTipClick;
				_ChatItemList.Add(Cell);
				Cell.SetData(vData);
				if (vData.type == 4)//单聊发条已读确认
				{
					// Constructing the request is the whole step; the object is not kept.
					NetSendReadChat mNetSendReadChat = new NetSendReadChat (vData.sendMsgID);
				}
				if (_ChatItemList.Count > 5)
				{
					ChatList.contentPivot = UIWidget.Pivot.Bottom;
				}
				else
				{
					ChatList.contentPivot = UIWidget.Pivot.Top;
				}
			}
		}

		void OnDragFinished () {
			// The reset button shows whenever a drag ends with the vertical scrollbar below 0.95,
			// short of the bottom.
			resetEffect.SetActive ((ChatList.verticalScrollBar.value < 0.95f));
		}

		void OnSingleItemClick(int playerId)
		{
			// The target is set before loading, so OnChatCallback appends this player's new
			// messages to the log being built.
			chatSingleManager.TargetId = playerId;
			List<ChatData> chatData = chatManager.GetSingleByPlayerId(playerId);
			LoadChatList (chatData);

			GameProData.Inst ().mFriendManager.SetRead (playerId, false);
			if (chatSingleManager.ItemDic.ContainsKey (playerId))
				chatSingleManager.ItemDic[playerId].SetRead (false);
			Broadcast.BroadcastMsg.Instance.Broadcast(ChatType.Chat_Single.ToString());
		}
	}
}
