/*
 * Reads an announcement from the packet and broadcasts a MarqueeMsg.Add event carrying its type
 * id, the fixed value 7 and the content text.
 */
using CS.Net;

public class NetReceiveAnnouncement
{
	public NetReceiveAnnouncement(NetPacket packet)
	{
		NetBitStream mReceiveNetBitStream = new NetBitStream();
		mReceiveNetBitStream.BeginRead(packet);
		int idType = mReceiveNetBitStream.ReadInt();
		int scentenceId = mReceiveNetBitStream.ReadInt();
		string content = mReceiveNetBitStream.ReadString();
		Broadcast.BroadcastMsg.Instance.Broadcast<int, int, string>(MarqueeMsg.Add.ToString(), idType, 7, content);
	}
}
