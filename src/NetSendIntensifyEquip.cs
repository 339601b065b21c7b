/*
 * Writes the local player id, the selected item id, a serverId and number pair per selected entry
 * padded to five, and money, then encodes and sends.
 */
using CS.Net;

public class NetSendIntensifyEquip
{
	public NetSendIntensifyEquip(int money)
	{
		NetBitStream pkg = new NetBitStream();

        pkg.WriteInt(GameProData.Inst().player.me.playerID);
        pkg.WriteInt(ModifiedStatic.CurSecletedData.id);
        for (int i =0; i < ModifiedStatic.CurSecletedDataList.Count ; i++ )
        {
           // Each entry must be a DataItemForProp or the cast throws.
           DataItemForProp temp = (DataItemForProp)ModifiedStatic.CurSecletedDataList[i];
           pkg.WriteInt(temp.serverId);
           pkg.WriteInt(temp.curItemData.number);
        }
        // Pads up to five pairs: with two entries selected, three 0,0 pairs follow; five or more
        // entries add none.
        for (int i = ModifiedStatic.CurSecletedDataList.Count; i < 5; i++) 
        {
            pkg.WriteInt(0);
            pkg.WriteInt(0);
        }
        pkg.WriteInt(money);
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
