/// <summary>
/// Opens the packet, reads the message id via TOID, and lets MsgRaidTeamStartFight parse the
/// result, show any tip and queue itself.
/// </summary>
public class NetReceiveRaidTeamStartFight
{
	//============================================N->C===============================================
	
	public NetReceiveRaidTeamStartFight(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgRaidTeamStartFight msg = new MsgRaidTeamStartFight(bitStream, id);
	}
}
