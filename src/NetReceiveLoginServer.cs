/*
 * Reads the login server reply: a ushort message ID, a user ID, a flag, a privilege value, a
 * further int, and two strings. PhotonTool.clinet is closed first, then the second string and the
 * flag go to PhotonTool.connect.SetConnect for the game server. The first string is only logged.
 * Any exception while reading or connecting is caught and logged instead of propagating.
 */
using CS.Net;
using CS;
using UnityEngine;

public class NetReceiveLoginServer
{
    public NetReceiveLoginServer(NetPacket package)
    {
        try
        {
            NetBitStream readBset = new NetBitStream();
            readBset.BeginRead(package);
            ushort msgID = readBset.ReadUShort();
            int userId = readBset.ReadInt();
            int flag = readBset.ReadInt();
            int privilege = readBset.ReadInt();
            int mant = readBset.ReadInt();
            string server_ip = readBset.ReadString();
            string dbInfo = readBset.ReadString();
            Debug.Log(string.Format("[NetReceiveLoginServer ID={0}, ip={1}, url={2}, mant={3}]",
                userId, server_ip, dbInfo, mant));
            Debug.Log("url.length : " + dbInfo.Length);
            PhotonTool.clinet.Close();
            PhotonTool.connect.SetConnect(dbInfo, flag, CS.ServerType.GameServer);
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }
}
