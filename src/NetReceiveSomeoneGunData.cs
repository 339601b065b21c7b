/*
 * Applies one gun record from the server. The item id selects the weapon definition, which is
 * added to or refreshed in the set of owned guns. A second lookup with the same id then receives
 * the database instance id, the durability and the bullet count.
 */
using CS.Net;

public class NetReceiveSomeoneGunData
{
	public NetReceiveSomeoneGunData (NetPacket pack)
	{
		UnityEngine.Debug.Log ("	枪械数据返回，枪支id存在则更新，否则增加");
		NetBitStream _NetBitStream = new NetBitStream ();
		_NetBitStream.BeginRead (pack);

		int _playerId = _NetBitStream.ReadInt ();
		int _dbInstanceId = _NetBitStream.ReadInt ();
		int _itemId = _NetBitStream.ReadInt ();
		int _bulletCount = _NetBitStream.ReadInt ();
		int _Durability = _NetBitStream.ReadInt ();


		DataEquipItem _DataEquipItem = XmlsManager.Inst._weaponsData.getDataByIdToDataEquipItem (_itemId);

		GameProData.Inst ().allHasGuns.AddOrRefreshEquip (_DataEquipItem);


		DataItemForEquip _dataItemForEquip = XmlsManager.Inst._weaponsData.getDataByXmlIdToDataEquipItem (_itemId);
		_dataItemForEquip.id = _dbInstanceId;	
		_dataItemForEquip.curItemData.curDurability = _Durability;	
		_dataItemForEquip.curItemData.cartridge = _bulletCount;
	}
}
