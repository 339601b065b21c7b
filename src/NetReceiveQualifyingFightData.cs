/*
 * Decodes a qualifying match history reply. The wrapper reads the message id, then
 * MsgPlayerQualifyingFightInfo reads user id, qualifying type and season id, a ushort record count
 * and that many PlayerQualifuingFightInfoData records. It queues itself on MsgSender once the list
 * is full.
 */
using UnityEngine;
using System.Collections.Generic;
using CS.Net;

public class NetReveivePlayerQualifyingFightInfo
{

    public NetReveivePlayerQualifyingFightInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);

        ushort msgId = 0;
        bs.TOID(out msgId);

        new MsgPlayerQualifyingFightInfo(bs, msgId);

    }
}

/// <summary>
/// 消息数据类
/// </summary>
public class MsgPlayerQualifyingFightInfo : MsgBase
{

    public int UserId;//用户编号
    public int QualyfingType; //战斗类型编号
    public int StageId;  //赛季ID
    public int ModeCount;//数据数量
    public List<PlayerQualifuingFightInfoData> QualifyingFightPlayerList;//历史战绩数据

    //构造函浪
    public MsgPlayerQualifyingFightInfo(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        this.UserId = bs.ReadInt();
        this.QualyfingType = bs.ReadInt();
        this.StageId = bs.ReadInt();

        // The count is a ushort, so 0 to 65535 records; with 0 the list is still created but stays
        // empty.
        this.ModeCount = bs.ReadUShort();
        this.QualifyingFightPlayerList = new List<PlayerQualifuingFightInfoData>();
        for (int i = 0; i < ModeCount; i++)
        {
            PlayerQualifuingFightInfoData data1 = new PlayerQualifuingFightInfoData();
            data1.Parse(bs);
            this.QualifyingFightPlayerList.Add(data1);

        }
        MsgSender.Instance.AddMsg(this);
    }
}

//历史战绩玩家信息类
public class PlayerQualifuingFightInfoData
{

    public int ModeId;//ID

    public int KillCount;//击杀数

    public int HeadCount;//爆头数

    public int DieCount;//死亡数

    /// <summary>
    /// 胜利数
    /// </summary>
    public int WinCount;//胜场数

    public int TaoPaoCount;//逃跑数

    /// <summary>
    /// 总场次
    /// </summary>
    public int TotalCount;

    public int Score;//分数



    public PlayerQualifuingFightInfoData()
    {
        ModeId = 0;
        KillCount = 0;
        HeadCount = 0;
        DieCount = 0;
        TaoPaoCount = 0;
        TotalCount = 0;
        Score = 0;

    }
    /// <summary>
    /// Reads eight ints in the order ModeId, KillCount, HeadCount, DieCount, WinCount, TaoPaoCount,
    /// TotalCount, Score. Unlike PlayerShowData there are no knife or throw counts, so the two
    /// record layouts cannot be swapped for each other.
    /// </summary>
    public void Parse(NetBitStream bs)
    {
        ModeId = bs.ReadInt();
        KillCount = bs.ReadInt();
        HeadCount = bs.ReadInt();
        DieCount = bs.ReadInt();
        WinCount = bs.ReadInt();
        TaoPaoCount = bs.ReadInt();
        TotalCount = bs.ReadInt();
        Score = bs.ReadInt();
    }

}
