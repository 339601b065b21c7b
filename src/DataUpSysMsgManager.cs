/*
 * Routes incoming top-bar system messages into three queues by type and hands them out one at a
 * time in priority order. The constructor fixes which types go to which queue and then loads tips
 * from the tips XML through the same routing path. Announcements are taken first, then
 * lucky-player and horn messages, and both of these are removed as they are read. Tips are never
 * removed: once the other two queues are empty, a random tip is picked each time, avoiding an
 * immediate repeat. Both getters return a fresh copy, so callers never hold the queued object
 * itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataUpSysMsgManager  {
	public List<DataUpSystemMessage> firstList = new List<DataUpSystemMessage>();
	public List<DataUpSystemMessage> secondList = new List<DataUpSystemMessage>();
	public List<DataUpSystemMessage> thirdList = new List<DataUpSystemMessage>();
	/// <summary>
	/// Type sets for the three queues. As built in the constructor they share no type, so a message
	/// lands in at most one queue, and a message of any other type is dropped.
	/// </summary>
	List<int> firstTypeContain = new List<int>();
	List<int> secondTypeContain = new List<int>();
	List<int> thirdTypeContain = new List<int>();
    /// <summary>
    /// Index of the last tip handed out, shared by both getters; -1 means none yet.
    /// </summary>
    int lastIndex = -1;
    public DataUpSysMsgManager() {
        firstTypeContain.Add(DataUpSysMsgType.SysAnnouncement);
        
        secondTypeContain.Add(DataUpSysMsgType.LuckGuy);
        secondTypeContain.Add(DataUpSysMsgType.PlayerHorn);
        
        thirdTypeContain.Add(DataUpSysMsgType.Tips);

        // Runs last, after the tips type set exists, so every loaded tip reaches thirdList.
        AddTips();

    }

    public void AddUpSysMsg(DataUpSystemMessage vData) {
		if (firstTypeContain.Contains (vData.type)) {
			firstList.Add (vData);	
		}
		if (secondTypeContain.Contains (vData.type)) {
			secondList.Add (vData);
		}
		if (thirdTypeContain.Contains (vData.type)) {
			thirdList.Add (vData);
		}
	}

    /// <summary>
    /// Dequeues the oldest announcement, else the oldest lucky-player or horn message, else picks a
    /// random tip without removing it. The copy carries count, text, time and title; id and type
    /// keep their defaults. Returns null only when all three lists are empty.
    /// </summary>
    public DataUpSystemMessage GetDataUpSystemMessage()
    {
        DataUpSystemMessage mss = new DataUpSystemMessage();
        DataUpSystemMessage ms;
        if (firstList.Count > 0)
        {
            ms = firstList[0];
            firstList.RemoveAt(0);
        }
        else if (secondList.Count > 0)
        {
            ms = secondList[0];
            secondList.RemoveAt(0);
        }
        else
        {
            // With no queued messages and an empty tip list there is nothing to return.
            if (thirdList.Count == 0)
            {
                return null;
            }
            // Unity's integer Random.Range excludes the max, so this gives 0 to Count-1; a repeat
            // of the last pick moves to the next index with wrap-around. Example: three tips,
            // lastIndex 2, roll 2 gives (2+1)%3 = 0. With a single tip it stays 0.
            int randIdx = Random.Range(0, thirdList.Count);
            if (lastIndex == randIdx)
            {
                randIdx = (randIdx + 1) % thirdList.Count;
            }
            lastIndex = randIdx;
            ms = thirdList[randIdx];
        }

        mss.count = ms.count;
        mss.msgContent = ms.msgContent;
        mss.time = ms.time;
        mss.totle = ms.totle;
        mss.count = ms.count;
        return mss;
    }

    /// <summary>
    /// Looks for a message with the same id in the queue that matches the message's type. Only
    /// announcement, lucky-player and tip types are searched; any other type returns false.
    /// </summary>
    public bool ConstainMsg(DataUpSystemMessage dataMsg)
    {
        if(dataMsg.type == DataUpSysMsgType.SysAnnouncement)
        {
            foreach(DataUpSystemMessage data in firstList)
            {
                if(dataMsg.id == data.id)
                {
                    return true;
                }
            }
        }
        else
            
            if(dataMsg.type == DataUpSysMsgType.LuckGuy)
            {
                foreach(DataUpSystemMessage data in secondList)
                {
                    if(dataMsg.id == data.id)
                    {
                        return true;
                    }
                }
            }
            else
           
                if(dataMsg.type == DataUpSysMsgType.Tips )
            {
                foreach(DataUpSystemMessage data in thirdList)
                {
                    if(dataMsg.id == data.id)
                    {
                        return true;
                    }
                }
            }

        return false;
    }

    /// <summary>
    /// Same tip choice as GetDataUpSystemMessage but ignores the other queues, and shares lastIndex
    /// with it.
    /// </summary>
    public DataUpSystemMessage GetDataTipsMessage()
    {
        DataUpSystemMessage mss = new DataUpSystemMessage();
        DataUpSystemMessage ms;

        if (thirdList.Count == 0)
        {
            return null;
        }
        int randIdx = Random.Range(0, thirdList.Count);
        if (lastIndex == randIdx)
        {
            randIdx = (randIdx + 1) % thirdList.Count;
        }
        lastIndex = randIdx;
        ms = thirdList[randIdx];
        mss.count = ms.count;
        mss.msgContent = ms.msgContent;
        mss.time = ms.time;
        mss.totle = ms.totle;
        mss.count = ms.count;
        return mss;

    }

    
    /// <summary>
    /// When the tips table has not been loaded, no tips are added and the tip branch of the getters
    /// returns null.
    /// </summary>
    void AddTips() {

        if (XmlsManager.Inst.tips != null) {
            List<Tips> ltips = XmlsManager.Inst.tips.list;
            foreach (var item in ltips) {
                DataUpSystemMessage vMsg = new DataUpSystemMessage();

                vMsg.type = DataUpSysMsgType.Tips;
                vMsg.totle = string.Empty;
                vMsg.count = 1;
                vMsg.msgContent = item.des;
                this.AddUpSysMsg(vMsg);

            }
        }
    }
}

/// <summary>
/// Numeric type codes stored in DataUpSystemMessage.type.
/// </summary>
public  class DataUpSysMsgType{
	public static int LuckGuy = 1;
	public static int LuckyDrawCard = 2;
	public static int OpenSafeBox = 3;
	public static int VipLevel = 4;
	public static int GetRareAchievement = 5;
    public static int Tips = 6;
    public static int SysAnnouncement = 100;
    public static int PlayerHorn = 8;

}


public class DataUpSystemMessage
{
    //messageID
    public int id;
    //messageType
    public int type;
    public string totle;
    public string msgContent;
    /// <summary>
    /// A message defaults to a count of 1 and a time of 15.
    /// </summary>
    public int count = 1;
    public float time = 15f;
}
