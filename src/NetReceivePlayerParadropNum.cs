/*
 * Records the count and remaining time for one paradrop type in the player's adData and
 * adDataLeftTime dictionaries. A key is added when the type is not yet present.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePlayerParadropNum {

	public NetReceivePlayerParadropNum (NetPacket packet)
	{
        Debug.LogError("NetReceivePlayerParadropNum");
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(packet);

        int userId = bs.ReadInt();
		int paradropType = bs.ReadInt();
		int paradropNum = bs.ReadInt();


		if (GameProData.Inst().player.me.adData.ContainsKey (paradropType)) {
			GameProData.Inst().player.me.adData [paradropType] = paradropNum;
		} else //有可能是第一次从服务器获取数据
		{
			GameProData.Inst().player.me.adData.Add (paradropType, paradropNum);
		}

		// The remaining time follows the count on the wire, so it is read after the count has been
		// stored.
		int leftTime = bs.ReadInt();
		if (GameProData.Inst().player.me.adData.ContainsKey (paradropType)) {
			GameProData.Inst().player.me.adDataLeftTime [paradropType] = leftTime;
		} else //有可能是第一次从服务器获取数据
		{
			GameProData.Inst().player.me.adDataLeftTime.Add (paradropType, leftTime);
		}
    }
}
