/*
 * Reads the reply to entering a PVE instance. Result 0 stores the PVE type in
 * GameStaticData.IntoPveId and returns. Any other result logs and then calls
 * NetSendToServer.Close.
 */
using UnityEngine;
using CS.Net;

/**
 * 返回进入PVE战斗副本的消息
 * */
public class NetReceivePveInto
{

    public NetReceivePveInto(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        int messageId = bs.ReadInt();
        int resultType = bs.ReadInt();
        int pveType = bs.ReadInt();
        switch (resultType)
        {
            case 0:
                Debug.Log("鎴愬姛");
                GameStaticData.IntoPveId = pveType;
                return;

            default:
                Debug.Log("鍒涘缓澶辫触");
                break;
        }
        NetSendToServer.Close();
    }

}
