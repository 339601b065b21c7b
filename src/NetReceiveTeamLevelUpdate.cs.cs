/// <summary>
/// Opens the packet, reads the message id via TOID, and lets MsgTeamLevelUpdate parse the body and
/// queue itself.
/// </summary>
public class NetReceiveTeamLevelUpdate
{
	///--------------------------------------------S->C---------------------------------------------
	public NetReceiveTeamLevelUpdate(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgTeamLevelUpdate msg = new MsgTeamLevelUpdate(bitStream, id);
	}
}
