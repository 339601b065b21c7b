/*
 * Lets the player pick material items or spare UAVs to feed into a strengthen or advance, up to
 * _maxCount entries, and returns the picks through a callback. LoadList builds the rows. Each
 * row's GameObject name is a running index, and that index is the key of selectData. Item stacks
 * are split into rows no larger than the item's overlap limit. Entries the caller already chose
 * are left out of the stacks and the UAV rows. OnConfirmClick turns selectData into two matching
 * id and count arrays. It asks for confirmation first when a picked UAV is highly advanced.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIUAVSelectController : MonoBehaviour
{
    [SerializeField] private UIScrollView ScrollView;
    [SerializeField] private UIGrid Grid;
    [SerializeField] private GameObject UAVItemPrefabs;
    [SerializeField] private GameObject UAVItemSkillPrefabs;
    [SerializeField] private UILabel CountTipLabel;
    [SerializeField] private GameObject TipObj;

    private int _curId;
    private UavUIType _uiType;
    private int _maxCount;

    /// <summary>
    /// These ids and counts were already chosen by the caller. Their amounts are taken off the item
    /// stacks, and the UAVs with these ids are not listed.
    /// </summary>
    private int[] _ids;
    private int[] _counts;

    /// <summary>
    /// In Advanced mode, only UAVs whose vXmlId equals this value are offered.
    /// </summary>
    private int _needId;

    private Callback<int[], int[]> _callback;

    private List<GameObject> itemObj = new List<GameObject>();

    /// <summary>
    /// The key is the row index, not the item id, so two rows of the same item count as separate
    /// picks.
    /// </summary>
    private Dictionary<int, SelectData> selectData = new Dictionary<int, SelectData>();

    public void Show(int curId
                    , UavUIType uiType
                    , int maxCount
                    , int[] ids
                    , int[] counts
                    , int needId
                    , Callback<int[], int[]> callback)
    {
        _curId = curId;
        _uiType = uiType;
        _maxCount = maxCount;
        _ids = ids;
        _counts = counts;
        _needId = needId;
        _callback = callback;
        SetCountTip();

        gameObject.SetActive(true);
        LoadList();
    }

    public void Hide()
    {
        selectData.Clear();
        gameObject.SetActive(false);
    }

    private void LoadList()
    {
        ResetList();
        int index = 0;

        // Material item rows appear only when strengthening. Advancing lists UAVs alone.
        if (_uiType == UavUIType.Strengthen)
        {
            List<int> _itemList = ServerItemData.Inst().GetListByType();

            foreach (int key in _itemList)
            {
                CsItemData data = ServerItemData.Inst().GetPropItemData(key);

                if (data == null)
                {
                    continue;
                }

                if (data.Num > 0)
                {
                    Item itemCon = XmlsManager.Inst.item.getDataById(data.ItemId);
                    int count = 0;
                    // Adds up how much of this item the caller has already chosen, since one id
                    // can appear more than once in _ids.
                    for (int i = 0; i < _ids.Length; i++)
                    {
                        if (data.ItemId == _ids[i])
                        {
                            count += _counts[i];
                        }
                    }
                    int ownCount = data.Num - count;
                    int overlap = itemCon.overlap;
                    // The rest of the stock is split into full stacks plus one remainder row. For
                    // example, 25 owned with 3 chosen gives 22. With an overlap of 10, that is a =
                    // 2 and b = 2, so the rows show 10, 10 and 2. When b is 0, only the full
                    // stacks appear.
                    int a = ownCount / overlap;
                    int b = ownCount % overlap;

                    if (ownCount > 0)
                    {
                        int len = a;
                        if (b > 0)
                        {
                            len += 1;
                        }

                        for (int i = 0; i < len; i++)
                        {
                            var go = Instantiate(UAVItemSkillPrefabs) as GameObject;
                            // The name carries the running index, which OnUAVItemClick parses as
                            // the selection key, so it must stay unique across item rows and UAV
                            // rows.
                            go.name = index.ToString();
                            //增加index
                            index++;
                            go.transform.SetParent(Grid.gameObject.transform, false);
                            // Setting the group to 0 lets each row toggle on its own, so more than
                            // one pick is possible.
                            go.GetComponent<UIToggle>().group = 0;
                            var item = go.GetComponent<UIUAVItemSkill>();
                            item.Config(data, true);
                            itemObj.Add(go);
                            UIEventListener.Get(go).onClick += OnUAVItemClick;
                            if (i >= a)
                            {
                                item.SetCount(b);
                            }
                            else
                            {
                                item.SetCount(overlap);
                            }
                        }
                    }
                }
            }
        }

        List<CSEquipData> arr = new List<CSEquipData>();

		foreach (var data in ServerEquipData.Inst().GetUavList())
        {
            if (data != null && data.type == CUSTOMTYPE.UAV)
            {
                // The UAV being upgraded is never offered as its own material.
                if (_curId == data.ServerId)
                    continue;
                bool flag = false;
                for (int i = 0; i < _ids.Length; i++)
                {
                    if (data.ServerId == _ids[i])
                    {
                        flag = true;
                    }
                }
                if (flag)
                    continue;
                if (_uiType == UavUIType.Advanced && data.vXmlId != _needId)
                    continue;
                arr.Add(data);
            }
        }

        if (arr.Count > 0)
        {
            UavTool.SortUavList(ref arr);

            foreach (CSEquipData data in arr)
            {
                var go = Instantiate(UAVItemPrefabs) as GameObject;
                go.name = index.ToString();
                //增加index
                index++;
                go.transform.SetParent(Grid.gameObject.transform, false);
                go.GetComponent<UIToggle>().group = 0;
                var item = go.GetComponent<UIUAVItem>();
                item.Config(data);
                itemObj.Add(go);
                UIEventListener.Get(go).onClick += OnUAVItemClick;
            }
        }

        Grid.Reposition();
        ScrollView.ResetPosition();

        // The empty tip shows when no rows were built.
        TipObj.SetActive(itemObj.Count <= 0);
    }

    private void ResetList()
    {
        foreach (GameObject obj in itemObj)
        {
            DestroyImmediate(obj);
        }

        itemObj.Clear();
    }

    private class SelectData
    {
        public int id;
        public int count;
    }

    /// <summary>
    /// A click toggles a row in or out of the selection. UAV rows count as 1, and item rows count
    /// as the stack size shown. When the selection is already full, the toggle is turned back off
    /// and nothing is added.
    /// </summary>
    private void OnUAVItemClick(GameObject obj)
    {
        int name = int.Parse(obj.name);

        int Id = 0;
        int count = 0;
        var UIUAVItem = obj.GetComponent<UIUAVItem>();
        if (UIUAVItem != null)
        {
            Id = UIUAVItem.data.ServerId;
            count = 1;
        }
        else
        {
            var UIUAVItemSkill = obj.GetComponent<UIUAVItemSkill>();
            Id = UIUAVItemSkill.data.ItemId;
            count = UIUAVItemSkill.ItemCount;
        }

        if (selectData.ContainsKey(name))
        {
            selectData.Remove(name);
        }
        else
        {
            if (selectData.Count >= _maxCount)
            {
                obj.GetComponent<UIToggle>().value = false;
                return;
            }

            SelectData d = new SelectData();
            d.id = Id;
            d.count = count;
            selectData.Add(name, d);
        }
        SetCountTip(selectData.Count);
    }

    private void SetCountTip(int count = 0)
    {
        CountTipLabel.text = string.Format(LanguageManager.GetText(LanguageKey.WINUAV_LABEL_SELECTCOUNT), count, _maxCount);
    }

    /// <summary>
    /// With no picks, the panel closes without calling back. Otherwise the ids and counts come out
    /// in selectData's enumeration order with matching positions.
    /// </summary>
    public void OnConfirmClick()
    {
        bool isTip = false;
        int count = selectData.Count;

        if (count > 0)
        {
            int[] ids = new int[count];
            int[] counts = new int[count];

            int i = 0;
            
            foreach (int key in selectData.Keys)
            {
                ids[i] = selectData[key].id;
                counts[i] = selectData[key].count;

                // An id that resolves to a UAV config with an advanced value above 2 makes isTip
                // true.
                CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(ids[i]);
                if (data != null)
                {
                    Uavui ui = UavTool.GetUavUIByConId(data.vXmlId);
                    if (ui != null)
                    {
                        if (ui.advanced > 2)
                        {
                            isTip = true;
                        }
                    }
                }

                i++;
            }

            if (isTip)
            {
                // The callback and Hide run only after the player confirms in the dialog.
                TipExpand.AddTipMsg(TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.WINUAV_TIP_ISEXISTHIGHT) }, x =>
                {
                    if (_callback != null)
                    {
                        _callback(ids, counts);
                    }
                    Hide();
                });
            }
            else
            {
                if (_callback != null)
                {
                    _callback(ids, counts);
                }
                Hide();
            }
        }
        else
        {
            Hide();
        }
    }
}
