/*
 * DataChatMessage is one chat record. DataChatMessageManager stores every accepted message by
 * chatId in _allList and keeps id lists per channel in _typeIsList; the All entry merges Team,
 * Public and Hron. Private messages are also filed by the other player's id, together with a name,
 * a DataFriend and an unread marker. Each channel list is trimmed to a fixed size. After each add,
 * the private, general and main-scene callbacks fire in that order.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataChatMessage
{
    public int chatId;
    public int chatPlayerId;
    public int chatReceiveId;
    public string chatPlayerName = string.Empty;
    public string chatReceiveName = string.Empty;
    public string message = string.Empty;
    public string strfilepath = string.Empty;//语音地址
    public string urlfilepath = string.Empty;//文件URL

    public DatachatType.ChatMessageType chatType;

    public int level;
    public int power;
    public int sendTime; //发送时间
    public int vipLevel;//玩家VIP等级
    public int icon = 0;
    public int content_type;//判别是文本还是语音
}

public class DataChatMessageManager
{
    public delegate void OnGetChatMessage();
    public OnGetChatMessage _onGetChatMessage;
    public delegate void OnGetChatMessageForMainScence(DataChatMessage vData);
    public OnGetChatMessageForMainScence _onGetChatMessageForMainScence;
    public delegate void OnGetChatPerMessage(int vPlayerId);
    public OnGetChatPerMessage _onGetChatPerMessage;

    private Dictionary<int, DataChatMessage> _allList = new Dictionary<int, DataChatMessage>();
    /// <summary>
    /// Maps each channel's enum value to message ids in arrival order, so index 0 is the oldest.
    /// </summary>
    private Dictionary<int, List<int>> _typeIsList = new Dictionary<int, List<int>>();
    /// <summary>
    /// Keyed by the other party's player id, not by the local player.
    /// </summary>
    private Dictionary<int, List<int>> _perChatIsList = new Dictionary<int, List<int>>();
    private Dictionary<int, string> _perChatPlayerName = new Dictionary<int, string>();

    private Dictionary<int, DataFriend> _perChatPlayerList = new Dictionary<int, DataFriend>();
    /// <summary>
    /// Partner ids with unread private messages. ChatPlayerItemManager.CheckHasRead shows a marker
    /// for them.
    /// </summary>
    public List<int> perChatOnReadList = new List<int>();

    /// <summary>
    /// Source of ids for messages that arrive with chatId 0. It is decremented before use, so local
    /// ids run -2, -3 and so on, and each one is distinct.
    /// </summary>
    private int vLocalId=-1;

    public void AddNewChatMessage(DataChatMessage vData)
    {
        // Messages from blacklisted senders are dropped before any storage or callback.
        if (GameProData.Inst().FriendListManager.blackList.ContainsKey(vData.chatPlayerId))
        {
            return;
        }
        if (vData.chatType == DatachatType.ChatMessageType.Team)
            ProxyGuild.Instance.UnReadChat = true;
        if (vData.chatId == 0)
        {
            vLocalId --;
            vData.chatId = vLocalId;
        }
        // A repeated chatId replaces the stored message. The Contains checks below keep the id
        // from being listed twice.
        if (_allList.ContainsKey(vData.chatId))
        {
            _allList[vData.chatId] = vData;
        }
        else
        {
            _allList.Add(vData.chatId, vData);
        }

        if (!_typeIsList.ContainsKey((int)vData.chatType))
        {
            _typeIsList.Add((int)vData.chatType, new List<int>());
        }
        if (!_typeIsList[(int)vData.chatType].Contains(vData.chatId))
            _typeIsList[(int)vData.chatType].Add(vData.chatId);

        if (!_typeIsList.ContainsKey((int)DatachatType.ChatMessageType.All))
        {
            _typeIsList.Add((int)DatachatType.ChatMessageType.All, new List<int>());
        }
        // Friend and Per messages are never merged into the All list.
        if ((vData.chatType == DatachatType.ChatMessageType.Team || vData.chatType == DatachatType.ChatMessageType.Public || vData.chatType == DatachatType.ChatMessageType.Hron)
            && !_typeIsList[(int)DatachatType.ChatMessageType.All].Contains(vData.chatId))
            _typeIsList[(int)DatachatType.ChatMessageType.All].Add(vData.chatId);

        // Only the incoming message's channel is trimmed. A trimmed message stays in _allList, so
        // GetChatMessageById still finds it.
        CheckIsOutRange(vData.chatType);

        if (vData.chatType == DatachatType.ChatMessageType.Per)
        {
            DataFriend chatdat = new DataFriend();
            int chatId = 0;
            string chatName = string.Empty;
            // The partner is the sender when the local player receives and the receiver when the
            // local player sends. If the local player is neither side, the entries are filed under
            // key 0 with an empty DataFriend.
            if (vData.chatReceiveId == GameProData.Inst().player.me.playerID)
            {
                chatId = vData.chatPlayerId;
                chatName = vData.chatPlayerName;
                chatdat.friendId = vData.chatPlayerId;
                chatdat.friendName = vData.chatPlayerName;
                chatdat.vipLevel = vData.vipLevel;
                chatdat.rank = vData.level;
            }
            else if (vData.chatPlayerId == GameProData.Inst().player.me.playerID)
            {
                chatId = vData.chatReceiveId;
                chatName = vData.chatReceiveName;
                chatdat.friendId = vData.chatReceiveId;
                chatdat.friendName = vData.chatReceiveName;
                chatdat.vipLevel = vData.vipLevel;
                chatdat.rank = vData.level;
            }
            if (!_perChatIsList.ContainsKey(chatId))
            {
                _perChatIsList.Add(chatId, new List<int>());
            }
            if (!_perChatIsList[chatId].Contains(vData.chatId))
            {
                _perChatIsList[chatId].Add(vData.chatId);
            }
            // The name and DataFriend are stored on the first message only; later messages do not
            // update them.
            if (!_perChatPlayerName.ContainsKey(chatId))
            {
                _perChatPlayerName.Add(chatId, chatName);
            }
            if (!_perChatPlayerList.ContainsKey(chatId))
            {
                _perChatPlayerList.Add(chatId, chatdat);
            }
            if (!perChatOnReadList.Contains(chatId))
            {
                perChatOnReadList.Add(chatId);
            }
            CheckIsOutRangeForPer(chatId);
            if (_onGetChatPerMessage != null)
            {
                _onGetChatPerMessage(chatId);
            }
        }
        // The general callback fires for every accepted message, private ones included.
        if(_onGetChatMessage != null)
        {
            _onGetChatMessage();
        }
        
        if (_onGetChatMessageForMainScence != null)
        {
            _onGetChatMessageForMainScence(vData);
        }
    }
    /// <summary>
    /// Caps are Public 200, Team 100, Hron 50 and 100000 for any other channel. Each call removes
    /// at most one id from the front. Because each add appends at most one id, a list never stays
    /// over its cap. For example, the 201st Public id removes the oldest Public id from both the
    /// Public and All lists.
    /// </summary>
    private void CheckIsOutRange(DatachatType.ChatMessageType chatType)
    {
        int MaxLength = 100000;
        if (chatType == DatachatType.ChatMessageType.Public)
        {
            MaxLength = 200;
        }
        else if (chatType == DatachatType.ChatMessageType.Team)
        {
            MaxLength = 100;
        }
        else if (chatType == DatachatType.ChatMessageType.Hron)
        {
            MaxLength = 50;
        }
        if (_typeIsList[(int)chatType].Count > MaxLength)
        {
            int tmpMinItemId = _typeIsList[(int)chatType][0];
            if (_typeIsList[(int)DatachatType.ChatMessageType.All].Contains(tmpMinItemId))
            {
                _typeIsList[(int)DatachatType.ChatMessageType.All].Remove(tmpMinItemId);
            }
            _typeIsList[(int)chatType].RemoveAt(0);
        }

    }
    private void CheckIsOutRangeForPer(int vKey)
    {
    }

    /// <summary>
    /// Registers a private-chat partner keyed by the sender without storing a message. The partner
    /// then appears in GetPerChatList with an empty id list. It neither marks the partner unread
    /// nor fires callbacks, and messages of other types are ignored.
    /// </summary>
    public void AddNewPerChatForNone(DataChatMessage vData)
    {
        if (vData.chatType != DatachatType.ChatMessageType.Per)
        {
            return;
        }

        if (!_perChatIsList.ContainsKey(vData.chatPlayerId))
        {
            _perChatIsList.Add(vData.chatPlayerId, new List<int>());
        }
        if (!_perChatPlayerName.ContainsKey(vData.chatPlayerId))
        {
            _perChatPlayerName.Add(vData.chatPlayerId, vData.chatPlayerName);
        }
        DataFriend tmpFrient = new DataFriend();
        tmpFrient.friendId = vData.chatPlayerId;
        tmpFrient.friendName = vData.chatPlayerName;
        tmpFrient.vipLevel = vData.vipLevel;
        tmpFrient.rank = vData.level;
        if (!_perChatPlayerList.ContainsKey(vData.chatPlayerId))
        {
            _perChatPlayerList.Add(vData.chatPlayerId, tmpFrient);
        }
    }

    /// <summary>
    /// Returns the live internal list, so a caller's changes alter the store. An unknown channel
    /// gets a new empty list that is not stored.
    /// </summary>
    public List<int> GetChatListByType(DatachatType.ChatMessageType vType)
    {
        if (_typeIsList.ContainsKey((int)vType))
        {
            return _typeIsList[(int)vType];
        }
        return new List<int>();
    }

    public DataChatMessage GetChatMessageById(int vId)
    {
        if (_allList.ContainsKey(vId))
        {
            return _allList[vId];
        }
        return null;
    }

    public DataFriend GetPlayerData(int vPlayerId)
    {
        if (_perChatPlayerList.ContainsKey(vPlayerId))
        {
            return _perChatPlayerList[vPlayerId];
        }
        return null;
    }

    public string GetPlayerName(int vPlayerId)
    {
        if (_perChatPlayerName.ContainsKey(vPlayerId))
        {
            return _perChatPlayerName[vPlayerId];
        }
        return string.Empty;
    }

    /// <summary>
    /// Builds a new list from the partner-name keys, so it includes partners added through
    /// AddNewPerChatForNone.
    /// </summary>
    public List<int> GetPerChatList()
    {
        List<int> tmpIds = new List<int>();
        foreach (int tmpKey in _perChatPlayerName.Keys)
        {
            tmpIds.Add(tmpKey);
        }
        return tmpIds;
    }

    /// <summary>
    /// Returns the live id list for that partner, or a new empty list that is not stored.
    /// </summary>
    public List<int> GetPerChatIds(int vPlayer)
    {
        if (_perChatIsList.ContainsKey(vPlayer))
        {
            return _perChatIsList[vPlayer];
        }
        return new List<int>();
    }
}
