/// <summary>
/// Opens the packet, reads the message id via TOID, and lets MsgTeamAppointMember parse the body
/// and queue itself.
/// </summary>
public class NetReceiveTeamAppointMember
{
	///--------------------------------------------S->C---------------------------------------------
	public NetReceiveTeamAppointMember(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgTeamAppointMember msg = new MsgTeamAppointMember(bitStream, id);
	}
}
