using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This script is attached to a button -- a piece of equipment. Each time you click on it, it will equip another item from the database.
/// This script is used for demonstration purposes only. It can only be used on PCs.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Only the first database is read; the list index doubles as the item ID.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		// Random.Range over ints excludes the maximum, so qualities fall in 0 to 11.
		int rarityCount = 12;
		int itemID = Random.Range(0, items.Count);

		InvBaseItem baseItem = items[itemID];
		InvGameItem item = new InvGameItem(itemID, baseItem);

		item.quality = (InvGameItem.Quality)Random.Range(0, rarityCount);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
