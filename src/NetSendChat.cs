/*
 * Sends opcode 7705 with the local player id, two ints taken from obj[0] and obj[1], and obj[2] as
 * a string.
 */
using CS.Net;
using ExitGames.Client.Photon;
using UnityEngine;

public class NetSendChat
{
    public NetSendChat(object[] obj)

    {
        // Null or fewer than three entries sends nothing; obj[0] and obj[1] must be boxed ints or
        // the casts throw.
        if(obj == null || obj.Length < 3)
            return;
		NetBitStream pkg = new NetBitStream();

        pkg.BeginWrite(7705);	

        pkg.WriteInt(GameProData.Inst().player.me.playerID);	

        pkg.WriteInt((int)obj[0]);
        pkg.WriteInt((int)obj[1]);
        pkg.WriteString(obj[2].ToString());
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }

}
