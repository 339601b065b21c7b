/// <summary>
/// Opens a start-team packet, reads its message id and passes the rest of the stream to the
/// MsgPlayerStartQTeam constructor.
/// </summary>
public class NetReceivePlayerStartQTeam 
{
    #region
	public NetReceivePlayerStartQTeam(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream netStream = new CS.Net.NetBitStream();
		netStream.BeginRead(package);
		ushort id = 0;
		netStream.TOID(out id);
		MsgPlayerStartQTeam netenter = new MsgPlayerStartQTeam(netStream, id);
	}
	#endregion
}
