/// <summary>
/// Opens the packet, reads the message id via TOID, and lets MsgTeamExpandMember parse the body and
/// queue itself.
/// </summary>
public class NetReceiveTeamExpandMember
{
	///--------------------------------------------S->C---------------------------------------------
	public NetReceiveTeamExpandMember(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgTeamExpandMember msg = new MsgTeamExpandMember(bitStream, id);
	}
}
