/*
 * Writes the local player id and vDebrisId, encodes the header and sends the packet.
 */
using CS.Net;
using UnityEngine;

public class NetSendDebrisSynthetic
{
	public NetSendDebrisSynthetic(int vDebrisId)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.WriteInt( GameProData.Inst().player.me.playerID);
		pkg.WriteInt( vDebrisId);
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);

	}
}
