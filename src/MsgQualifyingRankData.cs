/*
 * Decodes a qualifying leaderboard. MsgQualifyingRankData reads the player's own rank, the board
 * total and the player's own value. It then reads a ushort entry count and that many MsgRankData
 * records, each a user id and a value, and queues the finished message with MsgSender. The wrapper
 * only opens the packet and reads the message id.
 */
using System.Collections.Generic;

public class NetReceiveQualifyingRankData
{
    #region
    public NetReceiveQualifyingRankData(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
        netStream.BeginRead(package);

        ushort id = 0;
        netStream.TOID(out id);

        MsgQualifyingRankData netenter = new MsgQualifyingRankData(netStream, id);
    }
    #endregion
}

public class MsgQualifyingRankData : MsgBase
{
    #region

    /// <summary>
    /// 自己的排名
    /// </summary>
    public int MeRank;

    /// <summary>
    /// 总榜数量
    /// </summary>
    public int AllCount;

    /// <summary>
    /// 自己的数据数值
    /// </summary>
    public int MeDataValue;

    /// <summary>
    /// 榜单数量
    /// </summary>
    public int ListCount;

    /// <summary>
    /// 所有用户数据
    /// </summary>
    public List<MsgRankData> RankDatas = new List<MsgRankData>();

    #endregion

    #region 构造函数

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgQualifyingRankData(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        MeRank = bs.ReadInt();
        AllCount = bs.ReadInt();
        MeDataValue = bs.ReadInt();

        // The count is a 16-bit field, so ListCount ranges from 0 to 65535; zero leaves RankDatas
        // empty.
        ListCount = bs.ReadUShort();
        // Each pass consumes one user id and one value. With ListCount 3, three records are parsed
        // in wire order and RankDatas ends with three entries.
        for (int i = 0; i < ListCount; i++)
        {
            MsgRankData data = new MsgRankData();
            data.Parse(bs);
            RankDatas.Add(data);
        }
        MsgSender.Instance.AddMsg(this);
    }
    #endregion

}

public class MsgRankData : DataBase
{
    #region
    /// <summary>
    /// 玩家ID
    /// </summary>
    public int UserId;

    /// <summary>
    /// 数据数值
    /// </summary>
    public int DataValue;

    #endregion

    #region

    public MsgRankData()
    { }

    public void Parse(CS.Net.NetBitStream bs)
    {
        UserId = bs.ReadInt();
        DataValue = bs.ReadInt();
    }

    public override int GetId()
    {
        return UserId;
    }
    #endregion
}
