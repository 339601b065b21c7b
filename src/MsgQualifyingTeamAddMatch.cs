/// <summary>
/// Decodes a player joining the qualifying match pool. NetReceiveQualifyingTeam opens the packet
/// and reads the message id. MsgAddMatchQualifyingData then reads a user id and a QualifyMemberData
/// record, field by field, before queuing itself with MsgSender.
/// </summary>
public class NetReceiveQualifyingTeam
{
    #region
    public NetReceiveQualifyingTeam(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
        netStream.BeginRead(package);

        ushort id = 0;
        netStream.TOID(out id);

        MsgAddMatchQualifyingData netenter = new MsgAddMatchQualifyingData(netStream, id);
    }
    #endregion
}

public class MsgAddMatchQualifyingData : MsgBase
{
    #region

    /// <summary>
    /// 玩家ID
    /// </summary>
    public int UserId;

    /// <summary>
    /// 添加到匹配池中的玩家数据
    /// </summary>
    public QualifyMemberData QualifyMemberData;

    #endregion

    #region

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgAddMatchQualifyingData(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        this.QualifyMemberData = new QualifyMemberData();
        this.QualifyMemberData.PlayerId = bs.ReadInt();
        // The name occupies a fixed 32-length field, so every later field starts at the same
        // offset whatever the name's length.
        this.QualifyMemberData.PlayerName = bs.ReadFixLengthString(32);
        this.QualifyMemberData.OrderId = bs.ReadInt();
        this.QualifyMemberData.playerLV = bs.ReadInt();
        this.QualifyMemberData.playerVipLv = bs.ReadInt();
        this.QualifyMemberData.State = bs.ReadInt();
        this.QualifyMemberData.TeamId = bs.ReadInt();
        this.QualifyMemberData.Qualifyingfraction = bs.ReadInt();
        this.QualifyMemberData.coutryID = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }

    /// <summary>
    /// Builds an empty message without reading a stream or queuing; QualifyMemberData stays null
    /// until it is set.
    /// </summary>
    public MsgAddMatchQualifyingData()
    { }

    #endregion
}
