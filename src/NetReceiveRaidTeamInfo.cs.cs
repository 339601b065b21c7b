/// <summary>
/// Opens the packet, reads the message id via TOID, and lets MsgReceiveRaidTeamInfo parse the
/// member list, update shared raid state and queue itself.
/// </summary>
public class NetReceiveRaidTeamInfo
{
	//============================================N->C===============================================
	/// <summary>
	/// 组队团信息
	/// </summary>
	public NetReceiveRaidTeamInfo(CS.Net.NetPacket package)
	{
		CS.Net.NetBitStream bitStream = new CS.Net.NetBitStream();
		bitStream.BeginRead(package);
		
		ushort id = 0;
		bitStream.TOID(out id);
		MsgReceiveRaidTeamInfo msg = new MsgReceiveRaidTeamInfo(bitStream, id);
	}
}
