/*
 * Shows a closable panel listing entries. Show destroys the rows from the previous call and sorts
 * the given list newest Time first. It then clones the row template once per entry under the grid,
 * hands each clone its entry, resets the scroll view and grid layout, and activates the panel.
 * Hide only deactivates the panel, so the rows stay until the next Show replaces them.
 */
using UnityEngine;
using System.Collections.Generic;
using CSUI.Core;

public class BestFallController : MonoBehaviour
{
    [SerializeField]
    private GameObject CloseBtn;

    [SerializeField]
    private UIScrollView ScrollView;

    [SerializeField]
    private UIGrid Grid;

    [SerializeField]
    private GameObject BestFallItemPrefabs;

    /// <summary>
    /// Holds the clones created by the last Show; they are destroyed and the list is cleared at the
    /// start of the next Show.
    /// </summary>
    List<GameObject> objs = new List<GameObject>();

    void Start()
    {
        UIEventListener.Get(CloseBtn).onClick = OnCloseClick;
    }

    private void OnCloseClick(GameObject obj)
    {
        Hide();
    }

    public void Show(List<BestFallClass> list)
    {
        if (objs.Count > 0)
        {
            for (int i = 0; i < objs.Count; i++)
            {
                Object.DestroyImmediate(objs[i]);
            }
            objs.Clear();
        }
        // Sorts the caller's list in place with the larger Time first, e.g. times 300, 100, 200
        // become 300, 200, 100.
        list.Sort((data1, data2) =>
        {
            if (data1.Time > data2.Time)
                return -1;
            else
                return 1;
        });
        // The template is switched on only while cloning so each clone starts active, then
        // switched off again so it never shows as a row itself.
        BestFallItemPrefabs.SetActive(true);
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = Object.Instantiate(BestFallItemPrefabs) as GameObject;
            go.transform.SetParent(Grid.transform, false);
            BestFallItem bestItem = go.GetComponent<BestFallItem>();
            bestItem.Config(list[i]);
            objs.Add(go);
        }
        BestFallItemPrefabs.SetActive(false);

        Grid.enabled = true;
        ScrollView.ResetPosition();
        Grid.Reposition();

        gameObject.SetActive(true);
        GameUtility.SetTargetMinPanel(gameObject, 100);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
