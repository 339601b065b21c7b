/*
 * Fetches three history lists (guild war, member and international) and shows the chosen one as
 * rows in a panel that slides in and out. Start registers a broadcast listener for each reply and
 * then sends the three requests. The handlers only cache the replies, so the panel shows whatever
 * has arrived by the time it is refreshed. Opening the panel or switching tabs sets _history and
 * calls RefreshUIList. That method reuses a growing pool of row items and hands each row its data
 * record. It then starts a coroutine that resets the scroll view once the 0.4-second slide is
 * over.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Combat;

public class HistoryPanel : MonoBehaviour
{
    public GameObject Root;
    public HistoryPanelInfoItem historyItem;
    public UIScrollView scrollview;
    public UIGrid Grid;
    public GameObject ItemPref;
    public UIToggle TglGvGInternationList;
    public UIToggle TglGvGList;
    public UIToggle TglGvGMember;

    public Transform rootShowPos;
    public Transform rootHidePos;

    /// <summary>
    /// Cached replies stay null until their message arrives, and RefreshUIList counts a null reply
    /// as zero rows.
    /// </summary>
    MsgGetGVGListInfo mGVGListInfo;
    MsgGetGvGMemberInfo mGvGMemberInfo;
    MsgGetGvGInternationMemberInfo mMsgGetGvGInternationList;

    /// <summary>
    /// _show becomes true only after the slide-in finishes. _showing stays true for as long as
    /// either tween runs.
    /// </summary>
    bool _show = false;
    bool _showing = false;
    HistoryType _history = HistoryType.GVGINFO;
    /// <summary>
    /// The row pool grows to the largest count seen and never shrinks; rows beyond the current
    /// count are only hidden.
    /// </summary>
    List<HistoryPanelInfoItem> _GuildItems = new List<HistoryPanelInfoItem>();

    void Start()
    {
        ItemPref.SetActive(false);

        // Each listener key is the message id turned into a string. OnDestroy must release the
        // same key with the same handler.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)3486).ToString(),
            OnReceiveGvGListInfo);

        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)3488).ToString(),
            OnReceiveGvGMemberInfo);

        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)17118).ToString(),
            OnReceiveGvGInternationMemberInfo);

        // The requests go out only after all three listeners are registered, so every reply has a
        // handler waiting for it.
        new NetSendGetGvGListInfo();
        new NetSendGetGvGMemberInfo();
        new NetSendGetGvGInternationListInfo();
    }

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)3486).ToString(),
            OnReceiveGvGListInfo);

        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)3488).ToString(),
            OnReceiveGvGMemberInfo);

        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)17118).ToString(),
            OnReceiveGvGInternationMemberInfo);
    }

    void OnReceiveGvGListInfo(MsgBase arg1)
    {
        // If the message is of another type, "as" gives null, and the list then shows as empty.
        mGVGListInfo = arg1 as MsgGetGVGListInfo;
    }

    void OnReceiveGvGMemberInfo(MsgBase arg1)
    {
        mGvGMemberInfo = arg1 as MsgGetGvGMemberInfo;
    }

    void OnReceiveGvGInternationMemberInfo(MsgBase arg1)
    {
        mMsgGetGvGInternationList = arg1 as MsgGetGvGInternationMemberInfo;
    }

    void Update()
    {
    }

    #region 按钮事件

    public void Invoke_OpenHistoryPanelOperate()
    {
        // Clicks made during a slide are ignored until OpenMoveFinish or CloseMoveFinish clears
        // _showing.
        if (_showing)
        {
            return;
        }

        // The first toggle that is on picks the tab, checked in the order list, member,
        // international. If none is on, the last tab is kept.
        if (TglGvGList.value)
        {
            _history = HistoryType.GVGINFO;
        }
        else if (TglGvGMember.value)
        {
            _history = HistoryType.MEMBERINFO;
        }
        else if (TglGvGInternationList.value)
        {
            _history = HistoryType.GVGINTERNATIONINFO;
        }

        if (_show)
        {
            OpenHistoryPanelOperate(false);
        }
        else
        {
            OpenHistoryPanelOperate(true);
        }
    }

    //打开关闭历史界面的实际操作
    public void OpenHistoryPanelOperate(bool open)
    {
        GameObject moveobj = Root.gameObject;
        float duration = 0.4f;

        TweenPosition to = null;
        if (open)
        {
            to = TweenPosition.Begin(moveobj, duration, rootShowPos.transform.localPosition);
            to.onFinished.Add(new EventDelegate(this.OpenMoveFinish));

            // The rows are rebuilt when the tween starts, so they are already filled while the
            // panel slides in.
            RefreshUIList();
        }
        else
        {
            to = TweenPosition.Begin(moveobj, duration, rootHidePos.transform.localPosition);
            to.onFinished.Add(new EventDelegate(this.CloseMoveFinish));
        }
        _showing = true;
    }

    void OpenMoveFinish()
    {
        _showing = false;

        _show = true;
    }

    void CloseMoveFinish()
    {
        _showing = false;
        _show = false;
    }

    public void Invoke_GVGInfo()
    {
        _history = HistoryType.GVGINFO;
        RefreshUIList();
    }

    public void Invoke_InternationInfo()
    {
        _history = HistoryType.GVGINTERNATIONINFO;
        RefreshUIList();
    }

    public void Invoke_MemberInfo()
    {
        _history = HistoryType.MEMBERINFO;
        RefreshUIList();
    }
    #endregion

    /// <summary>
    /// 刷新列表
    /// </summary>
    void RefreshUIList()
    {
        ItemPref.SetActive(false);
        int count = 0;

        if (_history == HistoryType.GVGINFO)
        {
            if (mGVGListInfo != null && mGVGListInfo.ListData != null)
            {
                count = mGVGListInfo.ListData.Count;
            }
        }
        else if (_history == HistoryType.GVGINTERNATIONINFO)
        {
            if (mMsgGetGvGInternationList != null && mMsgGetGvGInternationList.ListData != null)
            {
                count = mMsgGetGvGInternationList.ListData.Count;
            }
        }
        else
        {
            if (mGvGMemberInfo != null && mGvGMemberInfo.ListData != null)
            {
                count = mGvGMemberInfo.ListData.Count;
            }
        }

        //所有Item先隐藏
        for (int i = 0; i < _GuildItems.Count; i++)
        {
            _GuildItems[i].gameObject.SetActive(false);
        }

        // Example: with 3 pooled rows and a count of 5, two more clones are made under Grid.
        if (count > _GuildItems.Count)
        {
            int itemCount = count - _GuildItems.Count;
            for (int i = 0; i < itemCount; i++)
            {// 复制出来Item
                // A clone of the inactive ItemPref stays inactive until the fill loop below calls
                // SetActive(true). Its scale is reset to 1 after it is reparented under Grid.
                this.historyItem = ((GameObject)UnityEngine.Object.Instantiate(ItemPref.gameObject)).GetComponent<HistoryPanelInfoItem>();
                this.historyItem.transform.parent = Grid.transform;
                this.historyItem.transform.localScale = new Vector3(1f, 1f, 1f);
                _GuildItems.Add(this.historyItem);
            }
        }

        for (int i = 0; i < count; i++)
        {
            if (_GuildItems[i] == null)
            {
                continue;
            }

            if (_history == HistoryType.GVGINFO)
            {
                if (mGVGListInfo != null && mGVGListInfo.ListData != null)
                {
                    MsgGetGVGListInfoData mData = mGVGListInfo.ListData[i];

                    // IndexID is written onto the cached record itself as a 1-based row number, so
                    // the third row shows 3.
                    mData.IndexID = i + 1;
                    _GuildItems[i].UpdateGuildItemUI(mData);
                }
            }
            else if (_history == HistoryType.GVGINTERNATIONINFO)
            {
                if (mMsgGetGvGInternationList != null && mMsgGetGvGInternationList.ListData != null)
                {
                    MsgGetGvGInternationData mData = mMsgGetGvGInternationList.ListData[i];
                    mData.IndexID = i + 1;
                    _GuildItems[i].UpdateGuildInternationItemUI(mData);
                }
            }
            else
            {
                if (mGvGMemberInfo != null && mGvGMemberInfo.ListData != null)
                {
                    MsgGetGvGMemberInfoData mData = mGvGMemberInfo.ListData[i];

                    mData.IndexID = i + 1;
                    _GuildItems[i].UpdateMemberItemUI(mData);
                }
            }
            _GuildItems[i].gameObject.SetActive(true);
        }

        // The Grid is re-enabled so it lays out the new rows. The wait matches the 0.4-second
        // slide, and after it the scroll view is reset to its start.
        StartCoroutine("ResetPos");
    }

    IEnumerator ResetPos()
    {
        Grid.enabled = true;
        yield return new WaitForSeconds(0.4f);
        scrollview.ResetPosition();
    }
}
