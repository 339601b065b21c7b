/*
 * Keeps chat records per friend id in memory and mirrors them to one binary file per friend.
 * Adding a message appends it to the record, marks the friend unread and raises isRefresh and
 * isRefreshChat for the UI. Reading a chat merges the file contents in front of the in-memory
 * messages once, guarded by hasReadFile. SaveChatDataInLocal loads any unread file before writing,
 * so rewriting a file keeps its older messages. Marking a chat read sends a delete request for
 * each server-side chatId and sets it to -1.
 */
using UnityEngine;
using System.Collections.Generic;

using System;
using System.IO;

public class DataFriendChatManager
{
    public int curGetChatId = 0;
    public bool isRefresh = false;
    public bool isRefreshChat = false;
    private Dictionary<int, DataFriendChat> _friendChatList = new Dictionary<int, DataFriendChat>();
    /// <summary>
    /// Two roots: persistentDataPath is used off the editor and dataPath is used in the editor. File names
    /// are FriendChat{id}.bin.
    /// </summary>
    private string filepath = Application.persistentDataPath + "/ChatDataSave/";
    private string EditorUrl = Application.dataPath + "/ChatDataSave/";
    /// <summary>
    /// Ids of friends with unread messages; the Contains checks keep each id in the list at most
    /// once.
    /// </summary>
    public List<int> hasChatNoReadList = new List<int>();

    public Dictionary<int, DataFriendChat> friendChatList
    {
        get
        {
            return _friendChatList;
        }
    }

    public void AddFriendOrRefreshFriendChat(DataFriendChat vData, DataMessage vMsgData)
    {
        if (vData == null)
        {
            return;
        }
        if (!_friendChatList.ContainsKey(vData.id))
        {
            _friendChatList.Add(vData.id, vData);
        }

        // The message goes to the record already stored under this id, so for an existing id the
        // passed vData is used only for its id.
        _friendChatList[vData.id].msgList.Add(vMsgData);
        isRefresh = true;
        curGetChatId = vData.id;
        if (!hasChatNoReadList.Contains(vData.id))
        {
            hasChatNoReadList.Add(vData.id);
        }
        isRefreshChat = true;
    }

    public void RemoveFriendChatFormListByID(int vId)
    {
        if (_friendChatList.ContainsKey(vId))
        {
            _friendChatList.Remove(vId);
        }
        isRefresh = true;
    }

    public void SetSomeoneChatHasRead(int id)
    {
        if (!_friendChatList.ContainsKey(id))
        {
            return;
        }

        DataFriendChat vFriendChat = _friendChatList[id];
        int vListCount = vFriendChat.msgList.Count;
        // Runs from the last message to the first; messages already at -1, such as locally sent
        // ones, send no request.
        while (--vListCount > -1)
        {
            if (vFriendChat.msgList[vListCount].chatId != -1)
            {
                new NetSendDeletedFriendChat(vFriendChat.msgList[vListCount].chatId);
                vFriendChat.msgList[vListCount].chatId = -1;
            }
        }
        isRefresh = true;

        if (hasChatNoReadList.Contains(id))
        {
            hasChatNoReadList.Remove(id);
        }
    }

    public DataFriendChat GetFriendChatById(int vId)
    {
        if (!_friendChatList.ContainsKey(vId))
        {
            DataFriendChat vFriendChat = new DataFriendChat();
            // A missing record is built from the friend-list entry, so vId must be a key of
            // friendList here.
            vFriendChat.id = GameProData.Inst().FriendListManager.friendList[vId].friendId;
            vFriendChat.name = GameProData.Inst().FriendListManager.friendList[vId].friendName;

            _friendChatList.Add(vFriendChat.id, vFriendChat);
        }

        if (!_friendChatList[vId].hasReadFile)
        {
            DataFriendChat vData = DeserializeBinary(vId);
            if (vData != null)
            {
                int vListCount = vData.msgList.Count;
                while (--vListCount > -1)
                {
                    // Inserting at index 0 from the last file message to the first places the file
                    // messages, in file order, before the in-memory ones; for example, file [a,b]
                    // and memory [c] give [a,b,c].
                    _friendChatList[vId].msgList.Insert(0, vData.msgList[vListCount]);
                }

            }
            // Set even when no file exists or reading it failed, so the file is tried at most once
            // per record.
            _friendChatList[vId].hasReadFile = true;
        }

        return _friendChatList[vId];
    }

    public void SerializeBinary(DataFriendChat vData)
    {

        string vUrl = string.Empty;
        if (Utility.IsOnEditor)
        {
            vUrl = EditorUrl;
        }
        else
        {
            vUrl = filepath;
        }
        // CreateDirectory does nothing when the folder already exists; the old file is deleted so
        // that CreateNew below does not fail on an existing path.
        Directory.CreateDirectory(vUrl);
        if (File.Exists(vUrl + "FriendChat" + vData.id.ToString() + ".bin"))
        {
            File.Delete(vUrl + "FriendChat" + vData.id.ToString() + ".bin");
        }

        FileStream fs = new FileStream(vUrl + "FriendChat" + vData.id.ToString() + ".bin", FileMode.CreateNew);
        BinaryWriter writer = new BinaryWriter(fs);
        // The layout is id, name, vip, message count, then chatId, msg and name for each message,
        // with strings length-prefixed by BinaryWriter; DeserializeBinary must read in the same
        // order.
        writer.Write(vData.id);
        writer.Write(vData.name ?? string.Empty);
        writer.Write(vData.vip);
        writer.Write(vData.msgList.Count);
        foreach (DataMessage vMsg in vData.msgList)
        {
            writer.Write(vMsg.chatId);
            writer.Write(vMsg.msg ?? string.Empty);
            writer.Write(vMsg.name ?? string.Empty);
        }
        writer.Close();
    }

    public DataFriendChat DeserializeBinary(int vId)
    {
        string vUrl = string.Empty;
        if (Utility.IsOnEditor)
        {
            vUrl = EditorUrl;
        }
        else
        {
            vUrl = filepath;
        }
        if (File.Exists(vUrl + "FriendChat" + vId.ToString() + ".bin"))
        {
            DataFriendChat vData = new DataFriendChat();
            FileStream fs = new FileStream(vUrl + "FriendChat" + vId.ToString() + ".bin", FileMode.Open, FileAccess.Read, FileShare.Read);
            BinaryReader reader = new BinaryReader(fs);
            try
            {
                vData.id = reader.ReadInt32();
                vData.name = reader.ReadString();
                vData.vip = reader.ReadInt32();
                int vCount = reader.ReadInt32();
                for (int vI = 0; vI < vCount; vI++)
                {
                    DataMessage vMsg = new DataMessage();
                    vMsg.chatId = reader.ReadInt32();
                    vMsg.msg = reader.ReadString();
                    vMsg.name = reader.ReadString();
                    vData.msgList.Add(vMsg);
                }
            }
            catch (IOException)
            {
                // Only an IOException, which includes EndOfStreamException from a short file,
                // turns the result into null; other exceptions propagate after the finally block
                // closes the reader.
                vData = null;
            }
            finally
            {
                reader.Close();
            }

            return vData;
        }

        return null;
    }

    public void SaveChatDataInLocal()
    {
        foreach (DataFriendChat vData in _friendChatList.Values)
        {
            if (!vData.hasReadFile)
            {
                // Loading first merges the saved messages into the record, so the rewrite below
                // keeps them.
                GetFriendChatById(vData.id);
            }
            SerializeBinary(vData);
        }
    }

}
