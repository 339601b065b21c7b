using UnityEngine;

public class ESChallengeData {

    public ESChallengeData()
    {

    }
}

/// <summary>
/// Room details for a challenge between two players: mPlayer1 and mPlayer2, plus the chosen
/// injection and field prop.
/// </summary>
public class ESChallengeRoomInfo
{
    public int roomId;
    public ESChallengeRoomPlayerInfo mPlayer1;
    public ESChallengeRoomPlayerInfo mPlayer2;

    /// <summary>
    /// 0 means a normal injection and 1 a rare one.
    /// </summary>
    public byte injectionType;//海外注射剂类型 0普通，1稀有
    public int gamePropId;
    public int gamePropNum;
    public int propType;

    public int index;
    public int injectionCount;
    public int[] injectionValues;//t_open_tournament_reward
}

/// <summary>
/// 竞技挑战玩家信息
/// </summary>
public class ESChallengeRoomPlayerInfo
{
    public int playerid;//玩家ID
    public int level;//玩家等级
    public int viplevel;//玩家VIP等级
    public string name;//玩家姓名
    public int icon;//玩家头像
    public int country;//玩家国籍

    /// <summary>
    /// Stored at ten times the real score.
    /// </summary>
    public int injection;//选用的海外注射剂10倍分数
    public byte isInjection;//是否选中了海外注射剂

    public int propId;//选用的赛场道具id
    public int propNum;//选用的赛场道具数量
    public byte isProp;//是否选用了赛场道具

    /// <summary>
    /// The byte flags here use 0 for no and 1 for yes.
    /// </summary>
    public byte isRoomHost;//是否房主  0不是  1是
    public byte isReady;//0未准备 1已准备   无此值可能在选用注射剂  选用道具
    public byte camp;//阵营
   
}
