/// <summary>
/// Opens the packet, reads the message id via TOID, then MsgTeamJoinTeam parses the body and queues
/// itself.
/// </summary>
public class NetReceiveJoinTeam
{
	///--------------------------------------------S->C---------------------------------------------
	public NetReceiveJoinTeam(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgTeamJoinTeam msg = new MsgTeamJoinTeam(bitStream, id);
	}
}
