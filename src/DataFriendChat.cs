/*
 * Holds one chat: the partner's id, name and vip plus its messages. Its ISerializable hooks store
 * each message's chatId, msg and name under keys ending in that message's index. Other DataMessage
 * fields are not stored and come back at their defaults.
 */
using UnityEngine;
using System.Collections.Generic;

using System;
using System.Runtime.Serialization;

[Serializable]
public class DataFriendChat : ISerializable
{
    public int id;
    public string name = string.Empty;
    public int vip;
    public List<DataMessage> msgList = new List<DataMessage>();
    private int msgLengh;
    public bool hasReadFile = false;

    public DataFriendChat()
    { }

    protected DataFriendChat(SerializationInfo info, StreamingContext context)
    {
        id = info.GetInt32("id");
        name = info.GetString("name");
        vip = info.GetInt32("vip");
        // Reads indexes from count-1 down to 0 and inserts each message at the front, so the list
        // order matches the saved order; for example, with count 2 it reads message 1 and then
        // message 0.
        int vI = msgLengh = info.GetInt32("msgLengh");
        while (--vI > -1)
        {
            DataMessage vMsg = new DataMessage();
            vMsg.chatId = info.GetInt32("msgList_chatId_" + vI);
            vMsg.msg = info.GetString("msgList_msg_" + vI);
            vMsg.name = info.GetString("msgList_name_" + vI);
            msgList.Insert(0, vMsg);
        }
    }

    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        info.AddValue("id", id);
        info.AddValue("name", name);
        info.AddValue("vip", vip);
        // msgLengh is taken from the list count before writing, so the count key always matches
        // the number of indexed entries.
        int vI = msgLengh = msgList.Count;
        info.AddValue("msgLengh", msgLengh);
        while (--vI > -1)
        {
            info.AddValue("msgList_chatId_" + vI, msgList[vI].chatId);
            info.AddValue("msgList_msg_" + vI, msgList[vI].msg);
            info.AddValue("msgList_name_" + vI, msgList[vI].name);
        }
    }
}
