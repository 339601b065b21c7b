using UnityEngine;
using System;
using System.Collections.Generic;
using CS.Net;

/// <summary>
/// A raid chapter with its nodes keyed by id and the player's challenge counts.
/// </summary>
public class RaidChapter
{
	public int id;
	public int markid;
    //是否默认显示
    public int defaultid;
    //是否屏蔽
    public int hide;
    //hideen	The flag used to hide 1 means hide
    public int modelable;
    //raidtype	The battle type
    public int raidtype;
    //modeicon	The name of pattern icon
    public string modeicon;
    //levelname	The name of level
    public string levelname;
    //chaptername	The name of chapter
    public string chaptername;
    //levelcount	The count of level
    public int levelcount;
    public int selectHardRaidId;
    //Boss头像
    public string boss_icon;
    public DateTime timeBegin;
    public DateTime timeEnd;

    /// <summary>
    /// Keyed by node id.
    /// </summary>
    public Dictionary<int, RaidChapterNode> nodeDict = new Dictionary<int, RaidChapterNode>();
    public EDiffRaid diffForMP;
    public ETimeStateToRaid timeStateToRaid;
    public int playerChallengeTimes;
    public int playerChallengeTimesMax;
    public int priceByChallengeTimesNext;
}

public class RaidPassInfo
{
    public int raidId;
    public int mopupcount;
    public int freeopencount;
    public int score;
}

//ChapterInfo
public class RaidChapterInfo
{
    //chaptertype	The type of chapter
    public int type;
    //name	The name of chapter
    public string name;
    //modeicon	The name of patterm icon
    public string modeicon;
}

public class RaidChapterNode
{
    public int id;
    public int hard;
    public int islock;
    public string goodsstr;
}

//raiddetail Client部分
public class RaidLevelDetails
{
    //id	The id of level
    public int id;
    //uiid	The id of level in UI
    public int uiid;
    //chapterid	The id of chapter
    public int chapterid;
    public int hardid;
    //beforeid	The id of level before this
    public int beforeid;
    //exp	The num of exp
    public int exp;
    //gold	The num of gold
    public int gold;
    //minman The number of lower limit of monster
    public int minman;
    //The number of upper limit of monster
    public int maxman;
    //goodid	The id of goods
    public int goodid;
    //goodnum	The num of goods
    public int goodnum;
    //scoretime0	The time of grade D
    public int scoretime0;
    //scoretime1	The time of grade C
    public int scoretime1;
    //scoretime2	The time of grade B
    public int scoretime2;
    //scoretime3	The time of grade A
    public int scoretime3;
    //scoretime4	The time of grade S
    public int scoretime4;
    //mopuptype	The type of mopup
    public int mopuptype;
    //mopup_1	The security to show icon
    public int mopup_1;
    //mopup_2	The danger to show icon
    public int mopup_2;
    //mopup_3	The name of zhangjie
    public int mopup_3;
    //mopup_4	The indroduce of machine
    public int mopup_4;
    //mopup_5	unknow
    public int mopup_5;
    //mopup_1_vip	The security to show icon for vip
    public int mopup_1_vip;
    public int mopup_2_vip;
    public int mopup_3_vip;
    public int mopup_4_vip;
    public int mopup_5_vip;
    //raidtype	The belong of battle type
    public int raidtype;
    /// <summary>
    /// Backing field for MopupCount, which reads and writes it with no checks.
    /// </summary>
    private int _mopupCount;
    //The number of reward of chest
    public int openreward_maxnum;
    public int fighting;
    //goodsstr	The id and num of goods
    public string goodsstr;
    //name	The name of level
    public string name;
    //desc	The description
    public string desc;
    //bgname	The name of Background picture
    public string bgname;
    //loadbg	The name of picture in load 
    public string loadbg;
    public string sbgname;
    //Boss头像
    public string boss_icon;
    //Boss描述
    public string boss_desc;

    public int MopupCount
    {
        get
        {
            return _mopupCount;
        }
        set
        {
            _mopupCount = value;
        }
    }
}

/// <summary>
/// Client store for raid chapters, rebirth-battle prices and rewards, and the result of the last
/// raid.
/// </summary>
public class DataManagerRaid
{
    /// <summary>
    /// The item whose count GetItemCout reports.
    /// </summary>
    public const int ItemID = 8050801;

    public Dictionary<int, RaidChapter> mRaidChapterList = new Dictionary<int, RaidChapter>();

    //复活战相关
    public int raidOwnerIdToReborn = 0;

    //副本流程结束保存数据
    public object[] raidGameOverData;
    public bool raidIsSuccess = false;

    public void AddRaidChapterData(RaidChapter data)
    {
        // The first chapter added with an id is kept. Later ones with the same id are dropped, not
        // replaced.
        if (!mRaidChapterList.ContainsKey(data.id))
        {
            mRaidChapterList.Add(data.id,data);
        }
    }

    #region  复活战
    public MsgRaiTCPrices msgTCPrices;
    public List<ItemReward> tcRewards = new List<ItemReward>();
    #endregion

    /// <summary>
    /// Rewards only accumulate here. Nothing in this class clears the list.
    /// </summary>
    internal void SaveTCReward(ItemReward itemReward)
    {
        tcRewards.Add(itemReward);
    }

    public RaidChapter GetRaidChapterById(int id)
    {
        RaidChapter chapter = null;
        // Returns null for an unknown id.
        if (mRaidChapterList.ContainsKey(id))
        {
            chapter = mRaidChapterList[id];
        }

        return chapter;
    }

    public int GetItemCout()
    {
        int itemCout = 0;
        // Returns 0 when the player holds none of this item.
        CsItemData itemData = ServerItemData.Inst().GetPropItemData(ItemID);
        if (itemData != null)
        {
            itemCout = itemData.Num;
        }
        return itemCout;
    }

    public DateTime timeServer;
}
