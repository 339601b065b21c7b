/*
 * Builds a scrollable picker of UAV skill materials from the player's server item data and reports
 * the chosen item id through a callback. Show stores the current id, the ids to exclude and the
 * callback, then rebuilds the list and makes the panel visible. Each rebuild destroys the previous
 * entries first. Clicking an entry passes its ItemId to the callback and hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 选择UAV技能面板
/// </summary>
public class UIUAVSelectSkillController : MonoBehaviour
{

    #region Variable

    [SerializeField]
    private UIScrollView ScrollView;

    [SerializeField]
    private UIGrid Grid;

    [SerializeField]
    private GameObject UAVItemPrefabs;

    [SerializeField]
    private GameObject TipObj;

    private int _curId;

    private int[] _ids;

    /// <summary>
    /// Spawned entries keyed by ItemId. Add throws if two listed items share an ItemId, and
    /// ResetList empties the dictionary before each rebuild.
    /// </summary>
    private Dictionary<int, GameObject> uavDic = new Dictionary<int, GameObject>();

    private Callback<int> _callback;

    #endregion Variable

    #region Function
    public void Show(int curId, int[] ids, Callback<int> callback)
    {
        _curId = curId;
        _ids = ids;
        _callback = callback;
        LoadList();
        ScrollView.ResetPosition();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Requires _ids to be non-null. An item is listed only if its type is UAVSKILLMATERIAL, it
    /// differs from _curId and it matches none of _ids. The tip object shows when nothing was
    /// listed.
    /// </summary>
    private void LoadList()
    {
        ResetList();
        var list = new List<CsItemData>();
        foreach (var item in ServerItemData.Inst().ServerDataDic.Values)
        {
            if (item != null)
            {
                if (item.type == CUSTOMTYPE.UAVSKILLMATERIAL)
                {
                    if (_curId == item.ItemId)
                    {
                        continue;
                    }

                    bool isContain = false;
                    for (int j = 0; j < _ids.Length; j++)
                    {
                        if (item.ItemId == _ids[j])
                        {
                            isContain = true;
                        }
                    }

                    if (!isContain)
                    {
                        list.Add(item);
                    }
                }
            }
        }

        UavTool.SortItemList(ref list);

        foreach (var item in list)
        {
            GameObject go = Instantiate(UAVItemPrefabs) as GameObject;
            go.transform.SetParent(Grid.gameObject.transform, false);
            UIUAVItemSkill ctrl = go.GetComponent<UIUAVItemSkill>();
            ctrl.Config(item, false);
            ctrl.OnItemClickEvent += OnUAVItemSkillClick;
            uavDic.Add(item.ItemId,go);
        }

        TipObj.SetActive(uavDic.Count <= 0);
        Grid.Reposition();
        ScrollView.ResetPosition();
    }

    /// <summary>
    /// DestroyImmediate removes the entries at once, so the Grid.Reposition in LoadList no longer
    /// counts them. A deferred Destroy would leave them in the grid until the frame ends.
    /// </summary>
    private void ResetList()
    {
        foreach (var item in uavDic.Values)
        {
            DestroyImmediate(item);
        }
        uavDic.Clear();
    }

    /// <summary>
    /// With no callback set, the click is ignored and the panel stays open.
    /// </summary>
    private void OnUAVItemSkillClick(int id)
    {
        if (_callback != null)
        {
            _callback(id);
            Hide();
        }
    }

    #endregion Function
}
