/// <summary>
/// Opens the packet, reads the message id via TOID, and lets MsgTeamMemberClear parse the body and
/// queue itself.
/// </summary>
public class NetReceiveTeamMemberClear
{
	///--------------------------------------------S->C---------------------------------------------
	public NetReceiveTeamMemberClear(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgTeamMemberClear msg = new MsgTeamMemberClear(bitStream, id);
	}
}
