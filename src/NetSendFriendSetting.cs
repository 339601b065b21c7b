using CS.Net;
using UnityEngine;

/// <summary>
/// Sends the three privacy switches in order: friend requests, messages, room invites.
/// </summary>
public class NetSendFriendSetting
{
	public NetSendFriendSetting(int vIsAdd, int vIsGetMsg, int vIsGetInvite)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(4101);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(vIsAdd);		
		pkg.WriteInt(vIsGetMsg);		
		pkg.WriteInt(vIsGetInvite);		
		pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);
	}
}
