/*
 * Lists an equipment's buff descriptions as labels stacked under ShowPanel, reusing pooled labels
 * and creating more from ItemPrefab as needed. InitData hides every child first, then shows one
 * label per usable entry.
 */
using UnityEngine;
using System.Collections.Generic;
using CSUI;
[System.Serializable]
public class UIBuffPart
{
    public Transform ShowPanel;
    public UILabel ItemPrefab;

    private Equipui _uidata;
    private List<UILabel> _items = new List<UILabel>();

    public void InitData(int uibaseId)
    {
        Clear();
        _uidata = EquipTool.GetEquipuiDataByEquip(uibaseId);
        float ypos = 0;
        for (int i = 0; i < _uidata.buffdes.Length; i++)
        {
            // Turns literal backslash-n sequences into real newlines, writing the result back into
            // _uidata's array.
            _uidata.buffdes[i] = _uidata.buffdes[i].Replace("\\n", "\n");
            // Entries equal to "0" are skipped and take up no space.
            if (_uidata.buffdes[i].Equals("0"))
            {
                continue;
            }
            UILabel item = null;
            if (_items.Count >= i + 1)
            {
                item = _items[i];
                item.gameObject.SetActive(true);
            }
            else
            {
                item = GameObject.Instantiate(ItemPrefab) as UILabel;
                item.transform.parent = ShowPanel;
                item.transform.localScale = Vector3.one;
                item.gameObject.SetActive(true);
                _items.Add(item);
            }
            item.transform.localPosition = Vector3.zero - Vector3.up * ypos;
            item.text = _uidata.buffdes[i];
            // Labels stack downward with a 5 unit gap; two labels 20 units high land at y 0 and y
            // -25.
            ypos += item.printedSize.y + 5;

        }
    }

    private void Clear()
    {
        if (ShowPanel != null)
        {

            for (int i = 0; i < ShowPanel.childCount; i++)
            {

                ShowPanel.GetChild(i).gameObject.SetActive(false);

            }
        }
    }
}
