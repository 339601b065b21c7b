/// <summary>
/// Opens the packet, reads the message id via TOID, and lets MsgCreateTeam parse the body and queue
/// itself.
/// </summary>
public class NetReceiveCreateTeam
{
	///--------------------------------------------S->C---------------------------------------------
	public NetReceiveCreateTeam(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgCreateTeam msg = new MsgCreateTeam(bitStream, id);
	}
}
