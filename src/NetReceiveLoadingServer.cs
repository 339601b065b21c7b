/*
 * Reads one int result. A result of 0 logs failure and returns. Any other value sets
 * ServerData.isLandLoginServerOK to true and then calls NetSendToServer.Close.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveLoadingServer
{

    public NetReceiveLoadingServer(NetPacket package)
    { 
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);
        int arg = readBset.ReadInt();
        
        switch (arg)
        {
            case 0:
                UnityEngine.Debug.Log("创建失败");
                return;
            default:
                break;
        }

        UnityEngine.Debug.Log("222成功");
        GameProData.Inst().ServerData.isLandLoginServerOK = true;
        NetSendToServer.Close();
    }
}
