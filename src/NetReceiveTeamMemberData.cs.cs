/// <summary>
/// Opens the packet, reads the message id via TOID, and passes the rest of the stream to
/// MsgTeamMemberData.
/// </summary>
public class NetReceiveTeamMemberData
{
	///--------------------------------------------S->C---------------------------------------------
	public NetReceiveTeamMemberData(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgTeamMemberData msg = new MsgTeamMemberData(bitStream, id);
	}
}
