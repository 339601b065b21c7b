/*
 * Shows the qualifying team's members as a pooled list of room items and animates them on each
 * layout. Items holds the rows in use under AliveItemsRoot, and ItemPool holds the hidden spares
 * under PoolItemsRoot. CreateItem takes a row from the pool or makes a new one, and RecycleAllItem
 * returns every row. RefreshData rebuilds the list from the proxy's member list, RefreshOneData
 * updates or adds one member by player ID, and SelectMemberItem marks one row selected and tells
 * the room manager.
 */
using UnityEngine;
using System.Collections;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using System.Collections.Generic;
using System;

public class QualifyingModeListPanel : MonoBehaviour
{
    private WinQualifyingRoomManager _manager;

    public GameObject ItemPref;

    public UIScrollView ScrollView;
    public UIGrid AliveItemsRoot;
    public GameObject PoolItemsRoot;

    Queue<QualifyingRoomItem> Items = new Queue<QualifyingRoomItem>();

    Queue<QualifyingRoomItem> ItemPool = new Queue<QualifyingRoomItem>();
    public void Init(WinQualifyingRoomManager manager)
    {
        _manager = manager;

        // The template stays inactive so it never shows itself, and copies made from it also start
        // inactive until EnqueueItem activates them.
        ItemPref.SetActive(false);
        RefreshData();

        AddRepositionFinish();
    }

    public void RefreshOneData(MsgAddMatchQualifyingData data)
    {
        bool isexist = false;

        // Matching is by PlayerId: the first match is updated in place and the search stops. With
        // no match a new row is appended, and it is laid out through the repositionNow flag set in
        // EnqueueItem.
        foreach (var p in Items)
        {
            if (p.Data.QualifyMemberData.PlayerId == data.QualifyMemberData.PlayerId)
            {
                isexist = true;
                p.UpdateUI(data);
                break;
            }
        }

        if (!isexist)
        {
            CreateItem(data);
        }
    }

    public void RefreshData()
    {
        //共用页面只需更改显示内容,所以直接更改表数据和引用数据
        RecycleAllItem();

       
        // Entries with PlayerId 0 are skipped, so they get no row. A null or empty list leaves the
        // panel empty after recycling.
        if (ProxyQualifying.Instance.MsgTeamMemberList != null && ProxyQualifying.Instance.MsgTeamMemberList.Count != 0)
        {
            foreach (MsgAddMatchQualifyingData member in ProxyQualifying.Instance.MsgTeamMemberList)
            {
                if (member.QualifyMemberData.PlayerId != 0)
                {
                    CreateItem(member);
                   
                }
            }
        }
        ReadyReposition();
    }
    public void CreateItem(MsgAddMatchQualifyingData data)
    {
        QualifyingRoomItem item = null;
        if (ItemPool.Count > 0)
        {
            item = ProvideOneItem();
        }
        else
        {
            // With an empty pool, a fresh copy is first parked in the pool and set up like a
            // recycled row, including Init. It is then taken back out through ProvideOneItem, so
            // both branches hand out a row the same way.
            item = UnityEngine.Object.Instantiate(ItemPref.gameObject).GetComponent<QualifyingRoomItem>();
            ItemPool.Enqueue(item);
            item.gameObject.SetActive(false);
            item.transform.parent = PoolItemsRoot.transform;
            item.transform.localScale = new Vector3(1f, 1f, 1f);
            item.Init(this);
            if (ItemPool.Count > 0)
            {
                item = ProvideOneItem();
            }

        }
        // UpdateUI runs after the row is active and placed under the alive grid.
        item.UpdateUI(data);
    }



    void RecycleAllItem()
    {
        while (Items.Count > 0)
        {
            // Recycled rows are deactivated and moved back under PoolItemsRoot, so the grid no
            // longer lays them out.
            QualifyingRoomItem item = Items.Dequeue();
            ItemPool.Enqueue(item);
            item.gameObject.SetActive(false);
            item.transform.parent = PoolItemsRoot.transform;
        }
    }
    /// <summary>
    /// Moves the oldest pooled row into Items. Callers check ItemPool.Count first, because Dequeue
    /// on an empty queue throws.
    /// </summary>
    QualifyingRoomItem ProvideOneItem()
    {
        QualifyingRoomItem item = ItemPool.Dequeue();
        EnqueueItem(item);
        return item;
    }

    void EnqueueItem(QualifyingRoomItem item)
    {
        Items.Enqueue(item);
      
        AliveItemsRoot.AddChild(item.transform);
        // Enabling the grid and setting repositionNow makes it lay the rows out again on its next
        // update.
        AliveItemsRoot.enabled = true;
        AliveItemsRoot.repositionNow = true;
        item.gameObject.SetActive(true);
    }

    void ReadyReposition()
    {
        // The grid is disabled here and enabled again in Reposition, then laid out by a direct
        // Reposition call. This positions the rows at once instead of waiting for the flag.
        AliveItemsRoot.enabled = false;
        Reposition();
    }
    void Reposition()
    {
        AliveItemsRoot.enabled = true;
        AliveItemsRoot.Reposition();

        // ResetPosition scrolls the view back to its start after the rows move.
        ScrollView.ResetPosition();
    }
    /// <summary>
    /// 排序方法添加回调
    /// </summary>
    void AddRepositionFinish()
    {
        AliveItemsRoot.onReposition = delegate()
        {
            // Each child gets a tween that slides it 745 units left from its laid-out position,
            // starting 0.1 s after the previous child and lasting 0.2 s. For example, the third
            // child starts at 0.2 s and ends at 0.4 s.
            float sumtime = 0f;
            for (int i = 0; i < AliveItemsRoot.transform.childCount; i++)
            {
                GameObject obj = AliveItemsRoot.transform.GetChild(i).gameObject;
                obj.SetActive(true);
                TweenPosition twPos = obj.AddComponent<TweenPosition>();
                twPos.to = obj.transform.localPosition + new Vector3(-745, 0, 0);
                twPos.from = obj.transform.localPosition;
                twPos.delay = sumtime;
                sumtime = sumtime + 0.1f;
                twPos.duration = 0.2f;
                twPos.animationCurve = null;
                twPos.method = UITweener.Method.EaseInOut;
                // Each tween destroys itself when it finishes, so the next layout adds a fresh one
                // instead of stacking tweens on the same child.
                EventDelegate.Add(twPos.onFinished, () =>
                {
                    UnityEngine.Object.Destroy(twPos);
                });
             
            }
        };
    }

    public void StartFightRoom()
    {
        HudManager.Instance.OpenHud(HudType.WinqualifyingWait, HudLoadType.Loader,true);
    }
    public void SelectMemberItem(int playerId)
    {
        // Every row's selection flag is rewritten and redrawn, but only a matching row notifies
        // the manager. An ID with no row leaves all rows deselected and the manager untouched.
        foreach (QualifyingRoomItem item in Items)
        {
            if (item.Data.QualifyMemberData.PlayerId == playerId)
            {
                item.IsSelect = true;
                _manager.CurSelectMemberItem = item.Data.QualifyMemberData.PlayerId;
                _manager.UpdateBtn();
            }
            else
            {
                item.IsSelect = false;
            }
            item.UpdateSelectStateDisplay();
        }
    }
}
