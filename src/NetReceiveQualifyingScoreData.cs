/*
 * Decodes qualifying record stats into MsgQualifyingScoreData. It reads fifteen ints in sequence:
 * a validity flag, four stage scores, four stage counts, then kill, headshot, death, win and
 * escape totals and a KD value. The message then queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 接收排位 战绩信息 接收
/// </summary>
public class NetReceiveQualifyingScoreData
{
    public NetReceiveQualifyingScoreData(NetPacket package)
    {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgQualifyingScoreData tmpMsg = new MsgQualifyingScoreData(zReader, msgid);

    }
}

public class MsgQualifyingScoreData : MsgBase
{
    public int DataEnable; //玩家战绩是否有效
    public int Stage0Score;
    public int Stage1Score;
    public int Stage2Score;
    public int Stage3Score;
    public int Stage0Events;
    public int Stage1Events;
    public int Stage2Events;
    public int Stage3Events;
    public int KillCount;//击杀数
    public int HeadCount;//爆头数
    public int DeadCount;//死亡数
    public int WinCount;//胜利场次
    public int EscapeCount; //逃跑场次数
    public int KDValue; //kda
    

    public MsgQualifyingScoreData(NetBitStream bs, ushort msgid) : base(msgid)
    {
        // DataEnable is read first, but the fourteen remaining fields are read whatever its value.
        DataEnable = bs.ReadInt();
        Stage0Score = bs.ReadInt();
        Stage1Score = bs.ReadInt();
        Stage2Score = bs.ReadInt();
        Stage3Score = bs.ReadInt();
        Stage0Events = bs.ReadInt();
        Stage1Events = bs.ReadInt();
        Stage2Events = bs.ReadInt();
        Stage3Events = bs.ReadInt();
        KillCount = bs.ReadInt();
        HeadCount = bs.ReadInt();
        DeadCount = bs.ReadInt();
        WinCount = bs.ReadInt();
        EscapeCount = bs.ReadInt();
        // KDValue is read as a plain int like the other fields. No ratio is computed here from
        // KillCount and DeadCount.
        KDValue = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
