/*
 * A drop-down sort menu: Init clones one WinGuildSortItem per GuildMemberSortType value into the
 * grid, and the sort button toggles the panel by tweening its vertical scale. Choosing a row
 * passes that type to the callback given to Init and then closes the panel.
 */
using UnityEngine;
using System;
using Broadcast;

public class WinGuildSortPanel : MonoBehaviour
{

    public UIButton BtnSort;
    public WinGuildSortItem SortItemPfb;
    public GameObject PanelRoot;
    public UIGrid Grid;

    private bool _PanelOpen;
    private Action<ProxyGuild.GuildMemberSortType> _callBack;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(BtnSort.gameObject).onClick = OpenSortClick;
    }

    public void Init(Action<ProxyGuild.GuildMemberSortType> cb)
    {
        _callBack = cb;
        // The rows follow the order Enum.GetValues returns, and each row is named by its integer
        // value.
        Array values = Enum.GetValues(typeof(ProxyGuild.GuildMemberSortType));
        foreach (ProxyGuild.GuildMemberSortType sort in values)
        {
            var item = GTool.CreateCloneItem(Grid.transform, SortItemPfb.transform);
            item.gameObject.name = ((int)sort).ToString();
            item.gameObject.SetActive(true);
            var itemComp = item.GetComponent<WinGuildSortItem>();
            itemComp.Init(sort, OnSortClick);
        }
        // Asks the grid to lay out the new clones.
        Grid.repositionNow = true;
    }

    public void OpendPanel()
    {
        _PanelOpen = true;
        // Scale (1,1,1) unfolds the panel over 0.2 seconds; ClosePanel collapses only the Y axis
        // to 0.
        TweenScale.Begin(PanelRoot.gameObject, 0.2f, new Vector3(1, 1, 1));
    }

    public void ClosePanel()
    {
        _PanelOpen = false;
        TweenScale.Begin(PanelRoot.gameObject, 0.2f, new Vector3(1, 0, 1));
    }

    void OnSortClick(ProxyGuild.GuildMemberSortType sortType)
    {
        if (_callBack != null)
        {
            _callBack.Invoke(sortType);
        }
        ClosePanel();
    }

    void OpenSortClick(GameObject obj)
    {
        // _PanelOpen is the only open state checked; the tween's actual scale is not read.
        if (_PanelOpen)
        {
            ClosePanel();
        }
        else
        {
            OpendPanel();
        }
    }
}
