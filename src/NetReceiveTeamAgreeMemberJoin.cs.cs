/// <summary>
/// Opens the packet, reads the message id via TOID, and lets MsgTeamAgreeMemberJoin parse the body
/// and queue itself.
/// </summary>
public class NetReceiveTeamAgreeMemberJoin
{
	///--------------------------------------------S->C---------------------------------------------
	public NetReceiveTeamAgreeMemberJoin(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgTeamAgreeMemberJoin msg = new MsgTeamAgreeMemberJoin(bitStream, id);
	}
}
