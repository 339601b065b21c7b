/*
 * Builds one PVE archives block. InitData hides the row template and creates three PveArchivesItem
 * rows in the grid, each filled with the same string and then shown.
 */
using UnityEngine;
using System.Collections.Generic;
public class PveArchivesPanelItem : BaseWin
{
    public UILabel TitleLab;
    public UILabel StartLab;
    public UIGrid grid;
    public GameObject itemPrefab;

    List<PveArchivesItem> rewardUIs = new List<PveArchivesItem>();

    public void InitData(string str)
    {
        itemPrefab.gameObject.SetActive(false);
        for (int i = 0; i < 3; i++)
        {
            CreateItemdUI(str);
        }
    }

    void CreateItemdUI(string str)
    {
        PveArchivesItem go = ((GameObject)Instantiate(itemPrefab.gameObject)).GetComponent<PveArchivesItem>();
        // Rows are added through grid.AddChild and then set to unit scale. With three blocks per
        // panel, one panel shows nine rows.
        grid.AddChild(go.transform);
        go.transform.localScale = new Vector3(1, 1, 1);
        go.UpdateUI(str);
        go.gameObject.SetActive(true);
    }
}
