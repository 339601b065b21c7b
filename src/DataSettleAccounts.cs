/*
 * Holds the data for the match settlement screen: the winning team name, the two side scores, gold
 * and experience, both preset to 100000, and the lists of gained props and per-player fight info.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 保存结算界面的数据，以为结算结算界面默认在游戏中，在设计数据保存时，增加数据的扩展性
/// DataSettleAccounts
/// </summary>
public class DataSettleAccounts
{
    public string WinTeamName = string.Empty;



    public int CTScore = 0;
    public int TScore = 0;
    public int Gold = 100000;
    public int Exp = 100000;

    public List<DataProp> PropList = new List<DataProp>();                  // 增加的道具
    public List<DataFightInfo> FightInfoList = new List<DataFightInfo>();   // 玩家战斗状况
}
