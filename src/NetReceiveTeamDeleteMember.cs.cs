/// <summary>
/// Opens the packet, reads the message id via TOID, and lets MsgTeamDeleteMember parse the body and
/// queue itself.
/// </summary>
public class NetReceiveTeamDeleteMember
{
	///--------------------------------------------S->C---------------------------------------------
	public NetReceiveTeamDeleteMember(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgTeamDeleteMember msg = new MsgTeamDeleteMember(bitStream, id);
	}
}
