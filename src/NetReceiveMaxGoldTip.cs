/*
 * Reads four ints from the packet in a fixed order and shows a default tip containing the fourth,
 * the gold amount; the first three are read only to reach it.
 */
using UnityEngine;
using System.Net.Sockets;
using CS.Net;





using Fighting;

public class NetReceiveMaxGoldTip
{
    public NetReceiveMaxGoldTip(NetPacket package)
	{
		NetBitStream stream = new NetBitStream();
		stream.BeginRead(package);
		
		int retcode = stream.ReadInt();
		int day = stream.ReadInt();
		int tipsId = stream.ReadInt();
		int gold = stream.ReadInt();
	    
	    string str = string.Format("Mỗi ngày chỉ nhận tối đa {0} vàng", gold);//每天只能领取{0}金币
        TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { str });
    }
}
