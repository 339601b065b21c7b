/// <summary>
/// Opens the packet, reads the message id via TOID, then MsgDeleteTeam parses the body and queues
/// itself.
/// </summary>
public class NetReceiveDeleteTeam
{
	///--------------------------------------------S->C---------------------------------------------
	public NetReceiveDeleteTeam(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgDeleteTeam msg = new MsgDeleteTeam(bitStream, id);
	}
}
