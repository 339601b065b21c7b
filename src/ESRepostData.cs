using UnityEngine;

/// <summary>
/// One row of a ranking report: the player's stats plus up to three reward item ids and counts.
/// </summary>
public class ESRepostData{

    public int ID;
    /// <summary>
    /// 排名
    /// </summary>
    public int rankingValue;
    /// <summary>
    /// 国籍
    /// </summary>
    public int nationalityId;
    /// <summary>
    /// 玩家名
    /// </summary>
    public string playerName;
    /// <summary>
    /// 等级
    /// </summary>
    public int lv;
    /// <summary>
    /// 军团名
    /// </summary>
    public string guild;
    /// <summary>
    /// 战报排行
    /// </summary>
    public string rewardList;
    /// <summary>
    /// 击杀
    /// </summary>
    public int killValue;
    /// <summary>
    /// 死亡
    /// </summary>
    public int deadValue;
    /// <summary>
    /// 爆头击杀
    /// </summary>
    public int killByHeadValue;

    /// <summary>
    /// 奖励道具ID1
    /// </summary>
    public int rewardID1;
    /// <summary>
    /// 奖励道具个数1
    /// </summary>
    public int rewardNum1;
    /// <summary>
    /// 奖励道具ID2
    /// </summary>
    public int rewardID2;
    /// <summary>
    /// 奖励道具个数2
    /// </summary>
    public int rewardNum2;
    /// <summary>
    /// 奖励道具ID3
    /// </summary>
    public int rewardID3;
    /// <summary>
    /// 奖励道具个数3
    /// </summary>
    public int rewardNum3;

    /// <summary>
    /// VIP等级
    /// </summary>
    public int vip;
    //ICON
    public int icon;
    //VIP显示
    public bool vipAct;

    //军团ICON
    public int guildIcon;

    public int point;
}
