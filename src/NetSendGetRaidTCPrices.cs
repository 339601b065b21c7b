/*
 * Constructing this class builds and sends nothing, because the constructor body is empty.
 */
using UnityEngine;

internal class NetSendGetRaidTCPrices
{
	public NetSendGetRaidTCPrices()
	{
	}
}
