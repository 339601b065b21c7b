/// <summary>
/// Reads the reply to disbanding a team: the wrapper reads the message id, then
/// MsgDisbandQualifyingTeam reads the player id and an error id and queues itself with MsgSender.
/// </summary>
public class NetReceiveDisbandQualifyingTeam 
{
    #region
	public NetReceiveDisbandQualifyingTeam(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
		netStream.BeginRead(package);

		ushort id = 0;
		netStream.TOID(out id);

		MsgDisbandQualifyingTeam netenter = new MsgDisbandQualifyingTeam(netStream, id);
	}
	#endregion
}

public class MsgDisbandQualifyingTeam : MsgBase
{
    #region

    public int PlayerId;

    public int ErrorId;

    #endregion
    #region

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="bs"></param>
    /// <param name="msgid"></param>
    public MsgDisbandQualifyingTeam(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // The payload is two ints only; the message carries no team id.
        PlayerId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }

    #endregion
}
