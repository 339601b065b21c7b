/*
 * Takes a packet but has an empty constructor body, so nothing is read.
 */
using UnityEngine;
using CS.Net;

public class NetReceiveLuckyGuyFree {
	public NetReceiveLuckyGuyFree(NetPacket pack)
	{

	}
}
