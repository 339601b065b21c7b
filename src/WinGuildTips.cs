/*
 * A guild log list that keeps a pool of ten rows and has LoopScrollView recycle them, so any
 * number of entries can be shown. OpenPanel copies ProxyGuild's log book, fills the first rows
 * directly, and OnChangeView fills each recycled row from its numeric name.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WinGuildTips : MonoBehaviour
{

    public WinGuildTipItem ItemPbf;
    public UIGrid Grid;
    public LoopScrollView LoopView;

    private List<WinGuildTipItem> _Items = new List<WinGuildTipItem>();
    private List<GuildLogBook> _LogBooks = new List<GuildLogBook>();
    // Use this for initialization
    public void Init()
    {
        // Ten clones are made once. UIDragScrollView lets dragging on a row scroll the view.
        for (int i = 0; i < 10; i++)
        {
            var item = GTool.CreateCloneItem(Grid.transform, ItemPbf.transform);
            item.gameObject.AddComponent<UIDragScrollView>();
            var itemComp = item.gameObject.GetComponent<WinGuildTipItem>();
            _Items.Add(itemComp);
        }
        LoopView.Init(false);
        LoopView.SetDelegate(OnChangeView, null);
    }

    public void OpenPanel()
    {
        this.gameObject.SetActive(true);
        _LogBooks.Clear();
        // A copy is taken, so later changes to ProxyGuild's list do not reach the rows until the
        // next OpenPanel.
        _LogBooks.AddRange(ProxyGuild.Instance.MyGuildLogBook);
        LoopView.m_scrollView.ResetPosition();
        for (int i = 0; i < _Items.Count; i++)
        {
            // With fewer than ten entries, the loop stops early and the remaining rows are left as
            // they were.
            if (_LogBooks.Count <= i)
            {
                break;
            }
            _Items[i].gameObject.SetActive(true);
            _Items[i].gameObject.name = i.ToString();
            _Items[i].Init(_LogBooks[i]);
        }
        // Gives the scroll view the full entry count so it can size its content and recycle rows.
        LoopView.UpdateListItem(_LogBooks.Count);

        Grid.repositionNow = true;
    }

    public void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }

    void OnChangeView(GameObject obj)
    {
        // Rows are named by the entry index they show; an index past the end of the log is
        // ignored.
        var index = Int32.Parse(obj.name);
        if (_LogBooks.Count > index)
        {
            var comp = obj.GetComponent<WinGuildTipItem>();
            if (comp != null)
            {
                comp.Init(_LogBooks[index]);
            }
        }
    }
}
