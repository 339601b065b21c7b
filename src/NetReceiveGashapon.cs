/*
 * Skips the leading protocol int and stores the next int as the gashapon lock index in
 * GameRunningData.
 */
using CS.Net;
using UnityEngine;


public class NetReceiveGashapon
{
    public NetReceiveGashapon(NetPacket packet)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(packet);

        //读协议号
        int playId = inputStream.ReadInt();


        int lockindex = inputStream.ReadInt();

        GameRunningData.Instance.GashaponLock = lockindex;
    }



}
