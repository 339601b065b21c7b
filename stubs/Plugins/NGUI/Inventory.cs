// Replaces NGUI: the example inventory (InvDatabase, InvBaseItem, InvGameItem, InvEquipment) used by EquipItems and EquipRandomItem.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot
	{
		None,
		Weapon,
		Shield,
		Body,
		Shoulders,
		Bracers,
		Boots,
		Trinket,
		_LastDoNotUse,
	}

	public int id16;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality
	{
		Broken,
		Cursed,
		Damaged,
		Worn,
		Sturdy,
		Polished,
		Improved,
		Crafted,
		Superior,
		Enchanted,
		Epic,
		Legendary,
		_LastDoNotUse,
	}

	int mBaseItemID = 0;
	InvBaseItem mBaseItem;

	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi)
	{
		mBaseItemID = id;
		mBaseItem = bi;
	}

	public int baseItemID { get { return mBaseItemID; } }

	public InvBaseItem baseItem { get { return mBaseItem; } }
}

/// <summary>
/// An item ID holds the database ID in its upper 16 bits and the item's id16 in the lower ones.
/// </summary>
public class InvDatabase : MonoBehaviour
{
	static public List<InvDatabase> list = new List<InvDatabase>();

	public int databaseID = 0;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	static public InvBaseItem FindByID(int id32)
	{
		int dbID = (id32 >> 16);
		for (int i = 0; i < list.Count; ++i)
		{
			InvDatabase db = list[i];
			if (db.databaseID != dbID) continue;
			int itemID = (id32 & 0xFFFF);
			for (int b = 0; b < db.items.Count; ++b)
				if (db.items[b].id16 == itemID) return db.items[b];
		}
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];

	/// <summary>
	/// Puts the item in its slot and returns the item that was there.
	/// </summary>
	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null || item.baseItem == null) return null;
		int slot = (int)item.baseItem.slot;
		if (slot <= 0 || slot >= mItems.Length) return item;
		InvGameItem prev = mItems[slot];
		mItems[slot] = item;
		return prev;
	}
}
