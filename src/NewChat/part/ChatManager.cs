/*
 * Stores received chat messages by channel, and private messages by target id, and turns chat link
 * clicks into requests. AddChatDataByDic routes by type number. Types 5, 6, 7, 8, 10 and 11 go to
 * ALL, and type 8 also goes to Guild with a formatted message. Types naming a created channel go
 * to that channel, and Guild, Room or Team messages are copied to ALL. Any other type is a private
 * message, which may add the sender as a stranger and marks the target read. ReceiveUrlByChat maps
 * type numbers to ChatEventManager requests.
 */
using System;
using System.Collections.Generic;

namespace NewChat.part{
	/// <summary>
	/// 聊天数据管理类
	/// </summary>
	public class ChatManager
	{
		/// <summary>
		/// The constructor creates only four channels; any other ChatType value is treated as
		/// private.
		/// </summary>
		Dictionary<ChatType,List<ChatData>> _chatList = new Dictionary<ChatType, List<ChatData>>();
		Dictionary<int,List<ChatData>> _singleChatList = new Dictionary<int, List<ChatData>>();
        /// <summary>
        /// Lists are trimmed only when Count &gt; 30 before adding, so a list can reach 31 entries:
        /// at 31, one is removed and one is added.
        /// </summary>
        private int MaxCount = 30;
        public enum ChatEventType
        {
            CHAT_EVENT_TYPE_JOIN_ROOM,
            CHAT_EVENT_TYPE_APPLY_GUILD,
            CHAT_EVENT_TYPE_APPLY_RAID,
            CHAT_EVENT_TYPE_APPLY_GVG,
            CHAT_EVENT_TYPE_JOIN_TEAM,
            CHAT_EVENT_TYPE_GOOD_SHOW,
            CHAT_EVENT_TYPE_APPLY_QUALIFYING,
            CHAT_EVENT_TYPE_NONE
        }
		public ChatManager ()
		{
			_chatList.Add(ChatType.Chat_ALL, new List<ChatData>());
			_chatList.Add(ChatType.Chat_Guild, new List<ChatData>());
			_chatList.Add(ChatType.Chat_Team, new List<ChatData>());
			_chatList.Add(ChatType.Chat_Room, new List<ChatData>());
		}
		
		public Dictionary<ChatType, List<ChatData>> ChatList
		{
			get{return _chatList;}
		}
		
		public void AddChatDataByDic(ChatData vData)
		{
            // Type 8 is written into Guild here and then into ALL by the next block.
            if (vData.type == 8)
            {
                string str = LanguageManager.GetText(LanguageKey.WINGUILD_GVG_INVITE_PLAYER);
                vData.message = string.Format(str, vData.name);
                if (_chatList[ChatType.Chat_Guild].Count > MaxCount)
                {
                    _chatList[ChatType.Chat_Guild].RemoveAt(0);
                }
                _chatList[ChatType.Chat_Guild].Add(vData);
            }
			// These types return early and never reach the channel or private paths.
			if (vData.type == 5 || vData.type == 6 || vData.type == 7 || vData.type == 8 || vData.type == 10 ||vData.type == 11)
			{
                if (_chatList[ChatType.Chat_ALL].Count > MaxCount)
                {
                    _chatList[ChatType.Chat_ALL].RemoveAt(0);
                }
				_chatList[ChatType.Chat_ALL].Add(vData);
				return;
			}
			
			// Any int casts to the enum, so ContainsKey decides whether this is a channel message.
			ChatType chatType = (ChatType)vData.type;
			if (_chatList.ContainsKey(chatType))
			{
                if (_chatList[chatType].Count > MaxCount)
                {
                    _chatList[chatType].RemoveAt(0);
                }
				_chatList[chatType].Add(vData);
				
				// Echoes channel messages into ALL; messages added straight to ALL stay only
				// there.
				if (chatType == ChatType.Chat_Guild || chatType == ChatType.Chat_Room || chatType == ChatType.Chat_Team)
				{
                    if (_chatList[ChatType.Chat_ALL].Count > MaxCount)
                    {
                        _chatList[ChatType.Chat_ALL].RemoveAt(0);
                    }
					_chatList[ChatType.Chat_ALL].Add(vData);
				}
			}
			else
			{
				// A sender who is neither the local player nor a friend is recorded as a stranger.
				if(GameProData.Inst().player.me.playerID != vData.playerID && !GameProData.Inst().mFriendManager.CheckIsInFriendList(vData.playerID))
				{
					FriendData friendData = new FriendData();
					friendData.friendId = vData.playerID;
					friendData.name = vData.name;
					friendData.vipLevel = vData.vipLv;
					friendData.level = vData.lv;
					friendData.icon = vData.icon;
					GameProData.Inst().mFriendManager.AddStrange(friendData);
				}
				
				if(_singleChatList.ContainsKey(vData.targetID))
				{
                    // Data already in the list, as judged by Contains, is not added again.
                    if (!_singleChatList[vData.targetID].Contains(vData))
                    {
                        if (_singleChatList[vData.targetID].Count > MaxCount)
                        {
                            _singleChatList[vData.targetID].RemoveAt(0);
                        }
                        _singleChatList[vData.targetID].Add(vData);
                    }
				}
				else
				{
					// The first message for a target starts a new list, which needs no trimming.
					List<ChatData> tempChatList = new List<ChatData>();
					tempChatList.Add(vData);
					_singleChatList.Add(vData.targetID,tempChatList);
				}
				
				// Marks the target as read after every private message, new or repeated.
				GameProData.Inst().mFriendManager.SetRead(vData.targetID, true);
			}
		}
		
		public List<ChatData> GetSingleByPlayerId(int playerId)
		{
			// Returns null, not an empty list, for an unknown player id.
			List<ChatData> tempList = null;
			if(_singleChatList.ContainsKey(playerId))
			{
				tempList = _singleChatList[playerId];
			}
			
			return tempList;
		}
		
		public void ReceiveUrlByChat(ChatData data)
		{
			// Only types 6, 7, 8, 10 and 11 choose an event; other types stay NONE and send
			// nothing.
			ChatEventType chatEvent = ChatEventType.CHAT_EVENT_TYPE_NONE;
			
			if (data.type == 6)
			{
				chatEvent = ChatEventType.CHAT_EVENT_TYPE_APPLY_GUILD;
			}
			else if (data.type == 7)
			{
				chatEvent = ChatEventType.CHAT_EVENT_TYPE_APPLY_RAID;
			}
            else if (data.type == 8)
            {
                chatEvent = ChatEventType.CHAT_EVENT_TYPE_APPLY_GVG;
            }
            else if (data.type == 10)
            {
                chatEvent = ChatEventType.CHAT_EVENT_TYPE_JOIN_ROOM;
            }
            else if (data.type == 11)
            {
                chatEvent = ChatEventType.CHAT_EVENT_TYPE_APPLY_QUALIFYING;
            }

            switch (chatEvent)
            {
                case ChatEventType.CHAT_EVENT_TYPE_APPLY_GVG:
                    ChatEventManager.SendJoinGvGRoom(data.exID);
                    break;
                case ChatEventType.CHAT_EVENT_TYPE_JOIN_ROOM:
                    ChatEventManager.SendJoinRoom(data.exID);
                    break;
                case ChatEventType.CHAT_EVENT_TYPE_APPLY_GUILD:
                    ChatEventManager.SendApplyGuild(data.exID);
                    break;
                case ChatEventType.CHAT_EVENT_TYPE_APPLY_RAID:
                    ChatEventManager.SendJoinRaid(data.exID);
                    break;
                case ChatEventType.CHAT_EVENT_TYPE_JOIN_TEAM:
                    ChatEventManager.SendJoinTeam(data.exID);
                    break;
                case ChatEventType.CHAT_EVENT_TYPE_GOOD_SHOW:
                    ChatEventManager.SendShowGood(data.exID);
                    break;
                case ChatEventType.CHAT_EVENT_TYPE_APPLY_QUALIFYING:
                    // The qualifying request also passes the sender's player id.
                    ChatEventManager.SendJoinQualifying(data.exID, data.playerID);
                    break;
                default:
                    break;
            }
		}
		
		public void SendChat(int targetId,int type,string msgInfo)
		{
            // Passes the target id, type and text to NetSendChat, in that order.
            new NetSendChat(new object[] { targetId, type, msgInfo});
        }
	}
}
