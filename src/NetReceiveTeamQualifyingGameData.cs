/*
 * Decodes the team qualifying season info into MsgTeamQualifyingGameData, which uses the same wire
 * layout as MsgQualifyingGameData. That layout is thirteen ints for season, stage, states, end
 * date and two daily hour-and-minute windows, then a length-prefixed string. The message then
 * queues itself through MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 接收战队排位赛赛季信息
/// </summary>
public class NetReceiveTeamQualifyingGameData {
    public NetReceiveTeamQualifyingGameData(NetPacket package)
    {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgTeamQualifyingGameData tmpMsg = new MsgTeamQualifyingGameData(zReader, msgid);

    }
}

public class MsgTeamQualifyingGameData : MsgBase
{
    public int SeasonId; //排位赛赛季编号
    public int StageId;  //排位赛小局编号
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

    public MsgTeamQualifyingGameData(NetBitStream bs, ushort msgid) : base(msgid)
    {
        SeasonId = bs.ReadInt();
        StageId = bs.ReadInt();
        TimeState = bs.ReadInt();
        GoingState = bs.ReadInt();
        EndData = bs.ReadInt();
        // The eight window values are read as full ints in this order: morning start hour and
        // minute, morning end, afternoon start, then afternoon end.
        MorningStartHour = bs.ReadInt();
        MorningStartMinute = bs.ReadInt();
        MorningEndHour = bs.ReadInt();
        MorningEndMinute = bs.ReadInt();
        AfternoonStartHour = bs.ReadInt();
        AfternoonStartMinute = bs.ReadInt();
        AfternoonEndHour = bs.ReadInt();
        AfternoonEndMinute = bs.ReadInt();
        // The ushort read first gives the length of SeasonTime. It is stored in Strlength and sets
        // how much ReadFixLengthString consumes.
        Strlength = bs.ReadUShort();
        SeasonTime = bs.ReadFixLengthString(Strlength);

        Debug.LogError("team = "+ SeasonTime);
        MsgSender.Instance.AddMsg(this);
    }
}
