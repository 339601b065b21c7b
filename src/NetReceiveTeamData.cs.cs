/// <summary>
/// Opens the packet, reads the message id via TOID, then MsgTeamData parses the record and queues
/// itself.
/// </summary>
public class NetReceiveTeamData
{
	///--------------------------------------------S->C---------------------------------------------
	public NetReceiveTeamData(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgTeamData msg = new MsgTeamData(bitStream, id);
	}
}
