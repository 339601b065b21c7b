/*
 * Rebuilds the mysterious shop state from a server packet. It stores the free refresh count, turns
 * the relative refresh delay into an absolute timestamp, replaces the goods list with six entries
 * and then calls OnUpdateMydravivoShopList. Any exception while reading is sent as text through
 * UDP.Inst instead of propagating.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CS.Net;

/// <summary>
/// 神秘商店 数据
/// </summary>
public class NetReceiveGetMydravivoData
{
    public NetReceiveGetMydravivoData(NetPacket packet)
    {
        try
        {
            NetBitStream nsRead = new NetBitStream();
            nsRead.BeginRead(packet);
            int userId = nsRead.ReadInt();
            GameProData.Inst().freeRefreshCount = nsRead.ReadInt();

            int freeRefreshTime = nsRead.ReadInt(); //离刷新时间
            // Example: a delay of 300 read at timestamp 1000 stores 1300.
            GameProData.Inst().freeRefreshCoolTimer = GTool.GetCurTimeStamp() + freeRefreshTime;

            MydravivoDataByServer data = null;
            List<MydravivoDataByServer> shopList = GameProData.Inst().mydravivoDataList;
            shopList.Clear();
            // The count of six is fixed in code and not sent, and each entry takes three ints:
            // goods id, total price and bought flag.
            for (int i = 0; i < 6; i++)
            {
                data = new MydravivoDataByServer();
                data.mydravivoGoodsId = nsRead.ReadInt();
                data.mydravivoTotalPrices = nsRead.ReadInt();
                data.isBuy = nsRead.ReadInt();

                shopList.Add(data);
            }

            GameProData.Inst().OnUpdateMydravivoShopList();

        }
        catch (Exception ex)
        {
            UDP.Inst.SendTo(ex.ToString());
        }
    }
}
