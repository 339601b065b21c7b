/*
 * Sends opcode 7481 with the local player id, the current server id, the reported vPlayerId, plug
 * and uncivilized.
 */
using CS.Net;
using UnityEngine;


public class NetSendFightReport
{
    public NetSendFightReport(int vPlayerId, int plug, int uncivilized)
    {
        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7481);
        pkg.WriteInt(GameProData.Inst().player.me.playerID); 
        pkg.WriteInt(GameProData.Inst().ServerData.id);     
        pkg.WriteInt(vPlayerId); 
        pkg.WriteInt(plug);
        pkg.WriteInt(uncivilized);

        // Six zero ints pad the body, so it always holds eleven ints.
        for (int i = 0; i < 6; i++)
        {
            pkg.WriteInt(0);                             
        }
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }
}
