/*
 * Lists fittings that can go on the weapon being equipped. Start builds a pool of five slots under
 * itemContain. InitShow fetches the fittings that match the weapon's position and type, drops any
 * whose serverId is already in the weapon's fitting list, fills the slots in order (adding slots
 * if needed) and hides the unused ones. A slot click records the clicked value through
 * GetChangeChooseID, and the replace button only logs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Winfitting : MonoBehaviour
{
    /// <summary>
    /// Starting pool size; ShowTotalList adds slots when more entries exist.
    /// </summary>
    private const int MAX_COUNT =5;
    private List<Transform> _gridItemList;
    public Transform m_FittingPrefab;
    public UIGrid itemContain;
    private FittingAttribute m_fitAttribute;
    private DataItemForEquip _curData; //玩家准备装备的武器数据

    private UIButton button;
    protected int clickEquipId = -1;

    // Use this for initialization
    void Start()
    {
        InitGridItem();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void InitGridItem()
    {
        _gridItemList = new List<Transform>();
        for (int i = 0; i < MAX_COUNT; i++)
        {
            CreateGridItem();
        }
    }

    private void CreateGridItem()
    {
        // Each slot is placed at unit scale and zero position; the grid then lays the slots out.
        Transform item = Instantiate(m_FittingPrefab) as Transform;
        item.parent = itemContain.transform;
        item.localScale = new Vector3(1, 1, 1);
        item.localPosition = new Vector3(0, 0, 0);
        UIEventListener.Get(item.gameObject).onClick = this.OnItemClick;
        UIEventListener.Get(item.FindChild("button").gameObject).onClick = this.OnClickReplace;
        GameObject go = item.gameObject;
        _gridItemList.Add(item);
    }

    private void OnItemClick(GameObject button)
    {
        Debug.Log("---"+button.name);
        // Slot names are set to the fitting id by updateItemShow, so this value is that id;
        // Convert.ToInt32 throws for a slot that still has its instantiated name.
        int index = Convert.ToInt32(button.name);
        changeClickItemState(index);
    }

    private void OnClickReplace(GameObject button)
    {
        Debug.Log(button.name+"");
    }

    private void changeClickItemState(int clickItemID)
    {
        int changeChooseID = GetChangeChooseID(clickItemID);
        if (changeChooseID != clickItemID)
        {
           
        }
    }

    private void addEventListener()
    {
    }

    /// <summary>
    /// Stores the new id and returns the previous one: the first call with 7 returns -1, and a
    /// following call with 9 returns 7.
    /// </summary>
    public int GetChangeChooseID(int id)
    {
        int result = clickEquipId;
        clickEquipId = id;
        return result;
    }

    public void InitShow(DataItemForEquip vData, int Type)
    {
        _curData = vData;
        ShowTotalList(vData, Type);
        // The grid is enabled after filling so it lays out the active slots.
        itemContain.GetComponent<UIGrid>().enabled = true;
    }

    private void ShowTotalList(DataItemForEquip vData, int Type)
    {
        Dictionary<int, DataItemForEquip> _posType = null;
        _posType = GameProData.Inst().ItemsDataManager.GetFitByPosAndType(vData, Type);
        Dictionary<int, DataItemForEquip> vList = GameProData.Inst().ItemsDataManager.GetEquipByWeaponFit(_curData.id);
        
        foreach (DataItemForEquip fitItem in vList.Values)
        {
            // Removes candidates whose serverId is also a key in the weapon's current fitting
            // list.
            if (_posType!=null && _posType.ContainsKey(fitItem.serverId))
            {
                _posType.Remove(fitItem.serverId);  //处理掉已经装备上的同位置同类型的数据项
            }
        }

        // With no candidates, every slot is hidden.
        if (_posType == null || _posType.Count == 0)
        {
            SetGridItemActive(0);
            return;
        }

        int index = 0;
        Transform item = null;
        int len = _gridItemList.Count;
        foreach (DataItemForEquip _data in _posType.Values)
        {
            if (_data == null)
            {
                // Null entries are skipped without using up a slot.
                continue;
            }

            if (index < len)
            {
                item = _gridItemList[index];
            }
            else
            {
                CreateGridItem();
                item = _gridItemList[index];
            }

            item.gameObject.SetActive(true);
            updateItemShow(index, _data, item);
            index++;

        }

        // Hides every slot from the first unused index onward.
        SetGridItemActive(index);
    }

    private void SetGridItemActive(int length)
    {
        for (int i = length; i < _gridItemList.Count; i++)
        {
            _gridItemList[i].gameObject.SetActive(false);
        }
    }

    private void updateItemShow(int index, DataItemForEquip data, Transform transform)
    {
        m_fitAttribute = transform.GetComponent<FittingAttribute>();
        m_fitAttribute.initShowInfo(data);
        // Renames the slot's game object to the fitting id, which OnItemClick later parses.
        m_fitAttribute.name = data.id.ToString();
    }

    private void ButtonClick(GameObject button)
    {
        Debug.Log("GameObject " + button.name);

        switch (button.name)
        {
            default:
                break;
        }
    }
}
