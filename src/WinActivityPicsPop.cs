/*
 * Popup that shows activity picture tips one at a time once all of them have loaded. Init runs
 * once per instance. It moves every PopTip and Recharge entry out of ProxyActivity's ShowDatas
 * into _datas, binds them by index to the Alls panels and starts their loads. Each
 * LoadItemCallback queues its panel; once all bound panels report Finish, PopItem opens the queue
 * head, and CloseItem moves to the next. An empty queue hides the window, clears
 * GameRunningData.ActivityPicPop and destroys it.
 */
using System.Collections.Generic;
using Broadcast;
using UnityEngine;
using CSUI.Core;

public class WinActivityPicsPop : CSUI.Core.UIBaseWindow
{
    public List<ActivityPicTipPanel> Alls;
    public List<ActivityPicTipPanel> Shows;
    public Animator Anim;
    public GameObject Mask;

    List<ActivityShowData> _datas = new List<ActivityShowData>();

    /// <summary>
    /// 加载中的队列，如果是有弹窗效果则马上播弹窗效果
    /// </summary>
    public List<ActivityPicTipPanel> _items = new List<ActivityPicTipPanel>();

    ActivityPicTipPanel _curShowItem;
    bool _init = false;

    /// <summary>
    /// 是否全部弹出来了
    /// </summary>
    bool _allFinish = false;

    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        windowID = HudType.WinActivityPicsPop;
        InitWindowCoreData();
    }

    //初始化当前窗口的一些自定义数据
    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        preWindowID = HudType.WinMainMenu;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
    }

    // Use this for initialization
    public override void ShowWindow()
    {
        InitWindowOnAwake();
        base.ShowWindow();
        Mask.gameObject.SetActive(false);
        Init();
    }

    void Init()
    {
        if (_init)
            return;

        _allFinish = false;
        for (int i = 0; i < Alls.Count; i++)
        {
            Alls[i].ClosePanel();
        }

        // With no show message _init stays false, so a later ShowWindow tries again.
        if (ProxyActivity.Instance.MsgActivityShow == null)
            return;
        _datas = new List<ActivityShowData>();
        foreach (ActivityShowData item in ProxyActivity.Instance.MsgActivityShow.ShowDatas)
        {
            if (item.ActivityRewardType == ActivityRewardType.PopTip || item.ActivityRewardType == ActivityRewardType.Recharge)
            {
                _datas.Add(item);
            }
        }
        // Entries are removed only after collecting, since ShowDatas cannot change while being
        // enumerated.
        foreach (ActivityShowData data in _datas)
        {
            ProxyActivity.Instance.MsgActivityShow.ShowDatas.Remove(data);
        }
        for (int i = 0; i < _datas.Count; i++)
        {
            // Entry i goes to Alls[i], so Alls needs at least as many panels as entries; all are
            // bound before any load starts.
            Alls[i].Init(_datas[i], this);
        }
        for (int i = 0; i < _datas.Count; i++)
        {
            Alls[i].StartLoad();
        }
        _init = true;
    }

    public void AddItem(ActivityPicTipPanel item)
    {
        if (!_items.Contains(item))
            _items.Add(item);
    }

    private void PopItem()
    {
        if (!_allFinish)
            return;
        if (_items.Count <= 0)
        {
            Invoke_Close();
            return;
        }
        // Only one panel shows at a time; the next waits for CloseItem.
        if (_curShowItem != null)
            return;

        var tempItem = _items[0];
        _items.RemoveAt(0);
        Shows.Add(tempItem);
        tempItem.OpenPanel();
        _curShowItem = tempItem;

        Anim.StopPlayback();
        Anim.Play("ActivityPicsPop");
    }

    public void Invoke_Close()
    {
        CSUI.Core.UIManager.GetInstance().HideWindow(HudType.WinActivityPicsPop);
        GameRunningData.Instance.ActivityPicPop = false;

        // Destroying the object also discards the queue and the _init flag.
        Destroy(gameObject);
    }

    /// <summary>
    /// 有效果的弹窗被关掉了
    /// </summary>
    public void CloseItem()
    {
        _curShowItem = null;
        PopItem();
    }

    public void LoadItemCallback(ActivityPicTipPanel finishItem)
    {
        if (Mask != null)
        {
            Mask.gameObject.SetActive(true);
        }
        AddItem(finishItem);
        // Popups start only once every queued load has finished.
        _allFinish = Alls.GetRange(0, _datas.Count).TrueForAll(item => item.Finish);
        // Example: with three entries, the first two callbacks only queue their panels; the third
        // sets _allFinish and opens the first one queued.
        if (_allFinish)
        {
            PopItem();
        }
    }

    public void Invoke_CloseItem()
    {
        if (_curShowItem != null)
        {
            _curShowItem.ClosePanel();
        }
    }
}
