/// <summary>
/// Opens the packet, reads the message id via TOID, then MsgTeamClear parses the body and queues
/// itself.
/// </summary>
public class NetReceiveTeamClear
{
	///--------------------------------------------S->C---------------------------------------------
	public NetReceiveTeamClear(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgTeamClear msg = new MsgTeamClear(bitStream, id);
	}
}
