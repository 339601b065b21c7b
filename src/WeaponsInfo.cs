/*
 * Manages one group of weapon slots: Reset reads the equipped ids for its group and fills each
 * slot's WeaponsInfoData, showing the items only when the group matches the current tab or is
 * group 4.
 */
using UnityEngine;
using System.Collections.Generic;
using CSUI.Core;

public class WeaponsInfo : MonoBehaviour
{
    WeaponsManager _winWeapons;
    int _groundId;

    public GameObject[] weaponsArray;
    public Callback<int , int> onClick;
    public UIToggle mToggle;
    public void Init(WeaponsManager winWeapons, int groupId)
    {
        _winWeapons = winWeapons;
        _groundId = groupId;
    }

    private void OnClick()
    {
        if (onClick != null)
        {
            // Slot GameObject names must parse as integers; the first slot's name is reported
            // along with the group id.
            onClick.Invoke(_groundId, int.Parse(weaponsArray[0].name));
        }
    }

    public void Reset(int curTab)
    {
        List<int> list = GameProData.Inst().equipList.GetWeaponsList(_groundId, true);
        if (list == null || list.Count == 0)
        {
            return;
        } 
        ShowServerItemList(list, curTab);
    }

    /// <summary>
    /// List entry i goes to weaponsArray[i], so the array needs at least as many slots as the list
    /// has entries.
    /// </summary>
    private void ShowServerItemList(List<int> vList,int curTab)
    {
        GameObject obj = null;
       
        for (int i = 0; i < vList.Count; i++)
        {
            WeaponsInfoData weaponsData = weaponsArray[i].GetComponent<WeaponsInfoData>();
            weaponsData.onCallback = _winWeapons.ClickItemPos;
            if (curTab == _groundId || _groundId == 4)
            {
                CSEquipData item = ServerEquipData.Inst().GetCsEquipDataById(vList[i]);
                weaponsData.InitShow(_winWeapons, int.Parse(weaponsArray[i].name), item, _winWeapons.curSelectWeapons);
            }
            else
            {
                weaponsData.InitShow(_winWeapons, int.Parse(weaponsArray[i].name), null, _winWeapons.curSelectWeapons);
            }
            if (collider != null)
            {
                // Slots are clickable only on the group's own tab.
                weaponsData.collider.enabled = curTab == _groundId;
            }
        }
    }
}
