/// <summary>
/// Opens the packet, reads the message id via TOID, then MsgTeamExit parses the body and queues
/// itself.
/// </summary>
public class NetReceiveTeamExit
{
	///--------------------------------------------S->C---------------------------------------------
	public NetReceiveTeamExit(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgTeamExit msg = new MsgTeamExit(bitStream, id);
	}
}
