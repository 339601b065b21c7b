/*
 * Reads a ushort port, then a string IP, and stores them as both the current and the normal Photon
 * address in GameProData. It then posts notification 7024.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePhoton {

    public NetReceivePhoton(NetPacket package)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);

        ushort vPort = readBset.ReadUShort();
        string vIp = readBset.ReadString();

        GameProData.Inst().PhotonServerPort = vPort;
        GameProData.Inst().PhotonServerIp = vIp;

        GameProData.Inst().PhotonServerIpNormal = GameProData.Inst().PhotonServerIp;
        GameProData.Inst().PhotonServerPortNormal = GameProData.Inst().PhotonServerPort;
        ReceiveNotify.AddMessage(7024);
    }
}
