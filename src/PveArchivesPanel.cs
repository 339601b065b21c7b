/*
 * Runs the PVE archives tab. On Start it hides the template and clones it three times into the
 * grid, giving each clone empty data and then activating it. Each clone in turn builds three rows
 * of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class PveArchivesPanel : PlayerInfoPanelBase {
    public GameObject ItemPrefab;
    public UIGrid Grid;
    List<PveArchivesPanelItem> ItemList = new List<PveArchivesPanelItem>();
    void Start()
    {
        // Clones inherit the template's inactive state and are switched on only after they are
        // filled.
        ItemPrefab.gameObject.SetActive(false);
        for (int i = 0; i < 3; i++){
            GameObject go = (GameObject)Instantiate(ItemPrefab);
            go.transform.parent = Grid.transform;
            go.transform.localScale = new Vector3(1f, 1f, 1f);
            Grid.AddChild(go.transform);
            Grid.enabled = true;
            PveArchivesPanelItem item = go.GetComponent<PveArchivesPanelItem>();
            item.InitData(string.Empty);
            item.gameObject.SetActive (true);
            ItemList.Add (item);
        }
    }
}
