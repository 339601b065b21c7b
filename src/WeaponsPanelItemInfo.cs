/*
 * Draws one weapon-group row for WeaponsPanel. Init stores the panel and group id, and each Reset
 * pulls the group's item list and redraws its slots. Full item data and clickable colliders appear
 * only when the row's group is the selected tab, and a suit effect lights up when enough items of
 * one suit sit in the row.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponsPanelItemInfo : MonoBehaviour
{
    private WeaponsPanel _manager;
    public GameObject[] weaponsArray;
    private int _groundId;
	public Callback<int, int> onClick;
	public GameObject aniSuit;

    public void Init(WeaponsPanel winWeapons, int groupId)
    {
        _manager = winWeapons;
        _groundId = groupId;
	    aniSuit.gameObject.SetActive(false);

    }

    void OnClick()
    {
		// The position sent is parsed from the first slot object's name, so slot names must be
		// integer strings.
		if (onClick != null)
			onClick(_groundId, int.Parse(weaponsArray[0].name));
    }

    public void Reset(int curTab, bool showEffect = false)
    {
        List<int> lstList = GameProData.Inst().equipList.GetWeaponsList(_groundId);
        // A null or empty list returns early and leaves the slots as last drawn.
        if (lstList == null || lstList.Count == 0)
        {
            return;
        }
        ShowServerItemList(_manager, lstList, curTab, showEffect);
    }

    private void ShowServerItemList(WeaponsPanel winWeapons, List<int> vList, int curTab, bool showEffect = false)
    {
        aniSuit.gameObject.SetActive(false);
		Dictionary<int, List<int>> SuitInfo = new Dictionary<int, List<int>>(2);
    // vList is indexed into weaponsArray, so a group's list cannot be longer than the slot array.
    for (int i = 0; i < vList.Count; i++)
    {
	    WeaponsPanlItemData item = this.weaponsArray[i].GetComponent<WeaponsPanlItemData>();
	    // Every slot reports clicks to the panel's ClickItemPos.
	    item.onCallback = this._manager.ClickItemPos;

	    if (curTab == this._groundId)
	    {
		    CSEquipData v = ServerEquipData.Inst().GetCsEquipDataById(vList[i]);
		    // The slot's position comes from its object name, for example a slot named "21" shows
		    // position 21.
		    item.InitShow(winWeapons, int.Parse(this.weaponsArray[i].name), v, this._manager.curSelectWeapons);
			if(v!=null)
			{
				Equipcontainer equipcon = EquipTool.GetEquipcontainerDataByID(v.vXmlId);
				if(equipcon!=null)
				{
					if(!SuitInfo.ContainsKey(equipcon.Suitid))
					{
						SuitInfo.Add(equipcon.Suitid, new List<int>(4));
					}
					SuitInfo[equipcon.Suitid].Add(vList[i]);
				}
			}
	    }
	    else
	    {
		    item.InitShow(winWeapons, int.Parse(this.weaponsArray[i].name), null, this._manager.curSelectWeapons);
	    }

	    if (this.collider != null && item.collider != null)
	    {
		    // Slot colliders are enabled only on the selected tab, and only when this row itself
		    // has a collider.
		    item.collider.enabled = curTab == this._groundId;
	    }
    }
		var enumerator = SuitInfo.GetEnumerator();
		var SuitList = new List<int>();
		while (enumerator.MoveNext())
		{
			Suit Info = Combat.VirtualData.Inst.suit.GetDataByID(enumerator.Current.Key);
			// A suit counts as complete when the row holds at least Suit.num of its items. Every
			// item of a complete suit is marked, and the effect turns on if any suit completes.
			if(Info != null && Info.num <= enumerator.Current.Value.Count)
			{
				SuitList.AddRange(enumerator.Current.Value);
				aniSuit.gameObject.SetActive(true);
			}
		}
		for (int i = 0; i < vList.Count; i++)
		{
			WeaponsPanlItemData item = this.weaponsArray[i].GetComponent<WeaponsPanlItemData>();
			item.ShowIconSuit(SuitList);
		}

    }

}
