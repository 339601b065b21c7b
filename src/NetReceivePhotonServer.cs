/*
 * Reads the Photon server list. After the message ID, user ID, a flag byte, a 32-character IP and
 * a port, the next byte goes into the static mInternationalShow. A ushort count follows, and each
 * entry carries a 32-character IP, a ushort port and an int channel. ConnectMenu.isfirstPing is
 * set once all entries are read.
 */
using UnityEngine;
using CS.Net;

public  class NetReceivePhotonServer {
    public static int mInternationalShow;

    public  NetReceivePhotonServer(NetPacket package)
    {
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);
        ushort msgID = 0;
        readBset.TOID(out msgID);
        int uID = readBset.ReadInt();
        int flag = readBset.ReadByte();
        string ip = readBset.ReadFixLengthString(32);
        int port = readBset.ReadUShort();

        mInternationalShow = readBset.ReadByte();
        ushort photoNum = readBset.ReadUShort();
        for (int i = 0; i < photoNum; i++)
        {
            string ips = readBset.ReadFixLengthString(32);
            ushort ports = readBset.ReadUShort();
            int channel = readBset.ReadInt();
            PhotonServerInfo info = new PhotonServerInfo();
            info.ip = ips;
            info.port = ports;
            info.channel = channel;
            // Only the first entry seen for a channel is kept. Because mPhotonInfos is not cleared
            // here, entries from an earlier packet also block later ones for the same channel.
            if (GameProData.Inst().mPhotonInfos.ContainsKey(channel) == false)
            {
                GameProData.Inst().mPhotonInfos.Add(channel, info);
            }
        }

        ConnectMenu.isfirstPing = true;
    }

    /// <summary>
    /// This static value is shared across the program and is not changed by this reader.
    /// </summary>
    public static int mCurrPhotonChannel = 0;      //当前photon连接服务器区分
}

public class PhotonServerInfo
{
    public string ip;
    public int port;
    public int channel;         //服  区分号
    public int delay;           //连接时延
    public bool ping = false;
}
