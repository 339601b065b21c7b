using CS.Net;
using UnityEngine;

/// <summary>
/// The middle field is always written as 1.
/// </summary>
public class NetSendFriendSetting
{
	public NetSendFriendSetting(int vIsAdd, int vIsGetMsg, int vIsGetInvite)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(4101);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);	
		pkg.WriteInt(vIsAdd);		
		pkg.WriteInt(1);		
		pkg.WriteInt(vIsGetInvite);		
		pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);
	}
}
