/*
 * Decodes the qualifying season info into MsgQualifyingGameData. It reads thirteen ints: season,
 * stage, time state, progress state and end date, then start and end hour and minute for a morning
 * window and an afternoon window. A length-prefixed string follows, and the message then queues
 * itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 接收排位赛赛季信息
/// </summary>
public class NetReceiveQualifyingGameData
{
    public NetReceiveQualifyingGameData(NetPacket package)
    {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgQualifyingGameData tmpMsg = new MsgQualifyingGameData(zReader, msgid);

    }
}

public class MsgQualifyingGameData : MsgBase
{
    public int SeasonId; //排位赛赛季编号
    public int StageId;  //排位赛阶段编号
    public int TimeState; //排位赛时间状态
    public int GoingState; //赛季进行状态
    public int EndData;  //排位赛结束日期
    public int MorningStartHour; //上午 开始 时候
    public int MorningStartMinute;//上午开始分钟
    public int MorningEndHour;//上午结束 小时
    public int MorningEndMinute;//上午结束分钟
    public int AfternoonStartHour;//下午开始小时
    public int AfternoonStartMinute;//下午开始分钟
    public int AfternoonEndHour;//下午结束小时
    public int AfternoonEndMinute;//下午结束分钟
    public ushort Strlength;
    public string SeasonTime;//赛季时间

    public MsgQualifyingGameData(NetBitStream bs, ushort msgid) : base(msgid)
    {
        SeasonId = bs.ReadInt();
        StageId = bs.ReadInt();
        TimeState = bs.ReadInt();
        GoingState = bs.ReadInt();
        EndData = bs.ReadInt();
        // The window hours and minutes are each a full int on the wire and are stored as sent.
        // Nothing here converts them into times.
        MorningStartHour = bs.ReadInt();
        MorningStartMinute = bs.ReadInt();
        MorningEndHour = bs.ReadInt();
        MorningEndMinute = bs.ReadInt();
        AfternoonStartHour = bs.ReadInt();
        AfternoonStartMinute = bs.ReadInt();
        AfternoonEndHour = bs.ReadInt();
        AfternoonEndMinute = bs.ReadInt();
        // Strlength is the ushort prefix giving the size of SeasonTime. It is kept on the message
        // and also sets how much the next read consumes.
        Strlength = bs.ReadUShort();
        SeasonTime = bs.ReadFixLengthString(Strlength);
        Debug.LogError(SeasonTime);
        MsgSender.Instance.AddMsg(this);
    }
}
