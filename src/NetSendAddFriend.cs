/*
 * Sends opcode 7361 with the local player id, the target id, the name in a 32-length fixed field
 * and the message in a 64-length fixed field.
 */
using CS.Net;
using UnityEngine;
public class NetSendAddFriend
{
    public NetSendAddFriend(string vPlayerId, string vPlayerName, string vMsg)
    {
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7361);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
        
        int id = 0;
        // An empty id string is sent as 0 instead of parsed; other non-numeric text makes
        // int.Parse throw before anything is sent.
        if(vPlayerId != string.Empty)
        {
            id = int.Parse(vPlayerId);
        }
        
		pkg.WriteInt(id);
        pkg.WriteFixLengthString(vPlayerName, 32);
        pkg.WriteFixLengthString(vMsg, 64);
        pkg.EncodeHeader();
        Debug.Log(pkg.BodyLength);
        PhotonTool.clinet.Send(pkg);
	}
}
