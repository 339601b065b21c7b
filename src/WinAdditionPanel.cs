/*
 * Fills a grid with gold and experience bonus rows when the panel starts. The rows come from three
 * sources: one for the VIP level when it is at least 1, one for each suit id found among the equip
 * list's weapon groups that carries a suit gold or exp parameter, and up to two for each equipment
 * piece, taken from its special attributes' money and suit parameters. Rows are clones of an
 * inactive template, and the grid is laid out once after all rows are added. Both buttons simply
 * hide the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinAdditionPanel : MonoBehaviour
{
    [SerializeField]
    public GameObject root;
    [SerializeField]
    public UIGrid uiGrid;
    /// <summary>
    /// Template row; Start hides it so only the clones appear.
    /// </summary>
    [SerializeField]
    public AdditionItem ItemPrefab;

    private void Start()
    {
        // The template is hidden before cloning, so each clone starts inactive and is switched on
        // one by one.
        ItemPrefab.gameObject.SetActive(false);
        ShowListView();
    }

    private void ShowListView()
    {
        // Row index passed to each item; it advances only when the clone has an AdditionItem
        // component.
        int _index = 0;
        int curLevel = ProxyVip.Instance.CurVipLevel;
        // The VIP row is added only from VIP level 1 upward, using that level's gold and exp
        // values.
        if (curLevel >= 1)
        {
            ///创建VIP加成
            Vipprivilege curVipPData = ProxyVip.Instance.CurVipPData;
            GameObject _vipObj = NGUITools.AddChild(uiGrid.gameObject, ItemPrefab.gameObject);
            _vipObj.SetActive(true);
            AdditionItem _vipItem = _vipObj.GetComponent<AdditionItem>();
            if (_vipItem != null)
            {
                _vipItem.RefreshUIVip(_index, curVipPData.vipgold, curVipPData.vipexp);
                _index++;
            }
        }
        // Filled in step for each weapon group: the suit id at position n belongs to the equipment
        // array at position n.
        List<int> resultSuitIds = new List<int>();
        List<int[]> haveSuitEquipDatas = new List<int[]>();
        ///获取当前满足套装加成的枪械
        Dictionary<int, List<int>> eqsDictAll = GameProData.Inst().equipList.weaponsDictionary;
        if (eqsDictAll.Count > 0)
        {
            if (eqsDictAll != null)
            {
                // Each group's equipment ids are resolved to their XML ids.
                foreach (var item in eqsDictAll.Values)
                {
                    ///再遍历dictionary获取唯一id检查是否为套装
                    int[] tempEquipDatas = new int[item.Count];
                    for (int i = 0; i < item.Count; i++)
                    {
                        CSEquipData csEquipData = ServerEquipData.Inst().GetCsEquipDataById(item[i]);

                        // Ids with no equipment data leave a 0 in the array.
                        if (csEquipData != null)
                            tempEquipDatas[i] = csEquipData.vXmlId;
                    }
                    // The array is passed by ref, and that same array is stored afterwards, so the
                    // third loop reads whatever GetSuitId leaves in it.
                    int suitID = Combat.CombatTool.GetSuitId(ref tempEquipDatas);
                    resultSuitIds.Add(suitID);
                    haveSuitEquipDatas.Add(tempEquipDatas);
                }
            }
        }
        ///遍历套装ID去检查并且添加
        foreach (var item in resultSuitIds)
        {
            // Suit id 0 adds no row. Two groups with the same suit id each add their own row.
            if (item != 0)
            {
                bool isFind = false;
                int res_gold = 0;
                int res_exp = 0;
                string SuperLogo = UIHandle.GetWeaponsQualifyingSuperLogo(item);

                Suit suit = Combat.VirtualData.Inst.suit.GetDataByID(item);
                int length = suit.itemparameterid.Length;
                // Values are assigned, not summed, so if a suit lists two SuitGold parameters the
                // later one wins. For example, 10 followed by 20 gives 20.
                for (int i = 0; i < length; i++)
                {
                    int itemparameter = suit.itemparameterid[i];
                    Itemparameter tempItem = EquipTool.GetItemparameter(itemparameter);
                    if (tempItem != null)
                    {
                        Combat.Enum.ItemType suitType = (Combat.Enum.ItemType)tempItem.type;
                        ///获取是否存在套装加成
                        if (suitType == Combat.Enum.ItemType.SuitGold)
                        {
                            res_gold = tempItem.num;
                            isFind = true;
                        }
                        else if (suitType == Combat.Enum.ItemType.SuitExp)
                        {
                            res_exp = tempItem.num;
                            isFind = true;
                        }
                    }
                }
                ///加入list中
                if (isFind)
                {
                    // A row is added only if at least one suit gold or exp parameter was found; a
                    // missing one shows as 0.
                    GameObject tobj = NGUITools.AddChild(uiGrid.gameObject, ItemPrefab.gameObject);
                    tobj.SetActive(true);
                    AdditionItem tItem = tobj.GetComponent<AdditionItem>();
                    if (tItem != null)
                    {
                        tItem.RefreshUI(_index, SuperLogo, res_gold, res_exp, true);
                        _index++;
                    }
                }
            }
        }

        ///遍历裝備加成获得加成
        foreach (var item in haveSuitEquipDatas)
        {
            // Every stored XML id is looked up, including zeros left by unresolved equipment.
            foreach (var dataID in item)
            {
                Equipcontainer eqsdata = EquipTool.GetEquipcontainerDataByID(dataID);
                if (eqsdata != null)
                {
                    Equipform eqform = EquipTool.GetEquipformDataByID(eqsdata.uiid);
                    Equipui equi = EquipTool.GetEquipuiDataByID(eqsdata.uiid);
                    // Only the first attribute id of the equipment form is used.
                    int eqAttId = eqform.attributeid[0];
                    string tempLogo = equi.spriteid;
                    Equipattribute eqAttr = EquipTool.GetEquipattributeDataByID(eqAttId);
                    if (eqAttr != null)
                    {
                        ///获取装备中特殊属性
                        bool isFind = false;
                        int res_gold = 0;
                        int res_exp = 0;
                        int length = eqAttr.specialatt.Length;
                        // First pass: the MoneyGold and MoneyExp parameters form one non-suit row.
                        for (int i = 0; i < length; i++)
                        {
                            int tempID = eqAttr.specialatt[i];
                            Itemparameter tempItem = EquipTool.GetItemparameter(tempID);
                            if (tempItem != null)
                            {
                                Combat.Enum.ItemType tempType = (Combat.Enum.ItemType)tempItem.type;
                                if (tempType == Combat.Enum.ItemType.MoneyGold)
                                {
                                    res_gold = tempItem.num;
                                    isFind = true;
                                }
                                else if (tempType == Combat.Enum.ItemType.MoneyExp)
                                {
                                    res_exp = tempItem.num;
                                    isFind = true;
                                }
                            }
                        }
                        if (isFind)
                        {
                            GameObject tobj = NGUITools.AddChild(uiGrid.gameObject, ItemPrefab.gameObject);
                            tobj.SetActive(true);
                            AdditionItem tItem = tobj.GetComponent<AdditionItem>();
                            if (tItem != null)
                            {
                                tItem.RefreshUI(_index, tempLogo, res_gold, res_exp, false);
                                _index++;
                            }
                        }
                        // Second pass over the same attributes: the SuitGold and SuitExp
                        // parameters form a separate row with the same logo, so one piece can add
                        // two rows.
                        isFind = false;
                        res_gold = 0;
                        res_exp = 0;
                        for (int i = 0; i < length; i++)
                        {
                            int tempID = eqAttr.specialatt[i];
                            Itemparameter tempItem = EquipTool.GetItemparameter(tempID);
                            if (tempItem != null)
                            {
                                Combat.Enum.ItemType tempType = (Combat.Enum.ItemType)tempItem.type;
                                if (tempType == Combat.Enum.ItemType.SuitGold)
                                {
                                    res_gold = tempItem.num;
                                    isFind = true;
                                }
                                else if (tempType == Combat.Enum.ItemType.SuitExp)
                                {
                                    res_exp = tempItem.num;
                                    isFind = true;
                                }
                            }
                        }
                        if (isFind)
                        {
                            GameObject tobj = NGUITools.AddChild(uiGrid.gameObject, ItemPrefab.gameObject);
                            tobj.SetActive(true);
                            AdditionItem tItem = tobj.GetComponent<AdditionItem>();
                            if (tItem != null)
                            {
                                tItem.RefreshUI(_index, tempLogo, res_gold, res_exp, false);
                                _index++;
                            }
                        }
                    }
                }
            }
        }

        // The grid is laid out once after all rows have been added.
        uiGrid.repositionNow = true;
        uiGrid.Reposition();
    }


    public void Invoke_Close()
    {
        // Close and Ok both just deactivate the panel; the rows stay in place.
        this.gameObject.SetActive(false);
    }

    public void Invoke_Ok()
    {
        this.gameObject.SetActive(false);
    }
}
