/*
 * Sends opcode 7117 with the local player id, three zero ints, the name in a 32-length field and
 * the device unique identifier in a 128-length field.
 */
using CS.Net;
using UnityEngine;

public class NetSendCreateRole
{
    public NetSendCreateRole(int vSex, string vName)
    {
        // Line breaks are stripped so the name reaches the server as a single line.
        vName = vName.Replace("\n", string.Empty);

        NetBitStream pkg = new NetBitStream();
        pkg.BeginWrite(7117);
        pkg.WriteInt(GameProData.Inst().player.me.playerID);

        pkg.WriteInt(0);
        pkg.WriteInt(0);
        pkg.WriteInt(0);
        pkg.WriteFixLengthString(vName, 32);
        pkg.WriteFixLengthString(SystemInfo.deviceUniqueIdentifier, 128);
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
    }
}
