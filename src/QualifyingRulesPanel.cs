/*
 * Popup that lists the rules matching WinQualifying.Type and shows the chosen rule's title and
 * description. Start clones the item prefab into the grid for each matching Rule and keeps each
 * item and its Rule at the same index in two lists. It then selects the first entry. Clicking an
 * item routes back through ShowRules, which highlights only that item.
 */
using System;
using System.Collections.Generic;

using CSUI.Core;
using UnityEngine;


public class QualifyingRulesPanel : UIBaseWindow
{
    public UIGrid Grid;
    public GameObject ItemPrefab;

    public UILabel Des;
    public UILabel Title;

    private List<QualifyingRulesItem> _list = new List<QualifyingRulesItem>();
    private List<Rule> _rulelist = new List<Rule>();

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinRulesPanel;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        windowData.TxbgName = string.Empty;
        base.InitWindowOnAwake();
    }

    public override void ShowWindow()
    {
        // Window settings are applied again before each show.
        InitWindowOnAwake();
        base.ShowWindow();
    }



    void Start()
    {
        if (ItemPrefab != null)
        {
            ItemPrefab.SetActive(false);
        }

        foreach (var item in XmlsManager.Inst.rule.list.Values)
        {
            if (item.type != (int)WinQualifying.Type)
                continue;

            var go = (GameObject)Instantiate(ItemPrefab);
            go.transform.parent = Grid.transform;
            go.transform.localScale = new Vector3(1, 1, 1);
            Grid.AddChild(go.transform);
            Grid.enabled = true;
            QualifyingRulesItem item2 = go.GetComponent<QualifyingRulesItem>();
            if (item2)
            {
                item2.gameObject.SetActive(true);
                item2.UpdateUI(this, item);
                _list.Add(item2);
                _rulelist.Add(item);

            }
        }
        // Assumes at least one matching rule produced an item; with none, index 0 is out of range.
        ShowRules(_list[0], _rulelist[0]);
    }
    public void Invoke_ClosePanel()
    {
        UIManager.GetInstance().HideWindow(GetID, null);
    }

    public void ShowRules(QualifyingRulesItem dataItem, Rule vData)
    {
        foreach (var item in _list)
        {
            // Selection compares references, so only the passed item is highlighted and every
            // other item is cleared.
            if (dataItem == item)
            {
                item.Select();
            }
            else
            {
                item.UnSelect();
            }
        }

        Title.text = vData.name;
        Des.text = vData.des;
    }
}
