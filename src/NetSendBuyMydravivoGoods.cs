using UnityEngine;
using CS.Net;

/// <summary>
/// Buys one item from the mydravivo shop, chosen by vItemId.
/// </summary>
public class NetSendBuyMydravivoGoods : MonoBehaviour {

	/// <summary>
	/// 购买神秘商店物品
	/// </summary>
	public NetSendBuyMydravivoGoods(int vItemId)
	{
		Debug.Log(Time.time + " 请求 神秘商店数据  " );
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7407);	
		pkg.WriteInt(GameProData.Inst().player.me.playerID);
		pkg.WriteInt(vItemId);
		pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);
	}
}
