/// <summary>
/// Reads a removal from the match pool: the wrapper reads the message id, then
/// MsgRemoveMatchQualifyingData reads one player id and queues itself with MsgSender.
/// </summary>
public class NetReceiveRemoveQualifyingTeam
{
    #region
    public NetReceiveRemoveQualifyingTeam(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
        netStream.BeginRead(package);

        ushort id = 0;
        netStream.TOID(out id);

        MsgRemoveMatchQualifyingData netenter = new MsgRemoveMatchQualifyingData(netStream, id);
    }
    #endregion
}

public class MsgRemoveMatchQualifyingData : MsgBase
{
    #region
    public int playerID;
    #endregion
    public MsgRemoveMatchQualifyingData(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // The payload is a single int, and a zero id gets no special check.
        playerID = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }
}
