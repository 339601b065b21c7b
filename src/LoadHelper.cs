/*
 * Tracks the active LoadManager objects through broadcast events. Each start message, single or
 * multiple, creates one LoadManager and adds it to a list. An end message removes the manager it
 * carries. Update ticks every listed manager, and the While coroutine in GameRunningData calls it
 * every fixed step.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;
/// <summary>
/// 加载模块管理类
/// </summary>
public class LoadHelper
{
    #region 加载管理

    // 加载管理单元
    private List<LoadManager> _loadList = new List<LoadManager>();
    #endregion

    // 单列实例

    private static LoadHelper _instance;

    /// <summary>
    /// Registering in the constructor means any instance built by the Instance getter is already
    /// listening.
    /// </summary>
    public LoadHelper()
    {
        InitEvent();
    }

    /// <summary>
    /// Builds an instance on first read; setting it to null makes the next read build a new one
    /// with fresh listeners.
    /// </summary>
    public static LoadHelper Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LoadHelper();
            }
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }

    /// <summary>
    /// Releases the listeners and forgets any active loads; InitEvent must be called to receive
    /// events again.
    /// </summary>
    public void Clear()
    {
        Over();
        _loadList.Clear();

    }

    public void InitEvent()
    {
        BroadcastMsg.Instance.AddListener<List<ResouceItem>>(LoadMsg.StartMultiLoad.ToString(), OnStartLoad);
        BroadcastMsg.Instance.AddListener<ResouceItem>(LoadMsg.StartLoad.ToString(), OnStartLoad);
        BroadcastMsg.Instance.AddListener<LoadManager>(LoadMsg.EndLoad.ToString(), OnEndLoad);
    }

    public void Over()
    {
        BroadcastMsg.Instance.ReleaseListener<List<ResouceItem>>(LoadMsg.StartMultiLoad.ToString(), OnStartLoad);
        BroadcastMsg.Instance.ReleaseListener<ResouceItem>(LoadMsg.StartLoad.ToString(), OnStartLoad);
        BroadcastMsg.Instance.ReleaseListener<LoadManager>(LoadMsg.EndLoad.ToString(), OnEndLoad);
    }

    #region 下载事件接受
    /// <summary>
    /// 收下载
    /// </summary>
    private void OnStartLoad(ResouceItem item)
    {
        // A single item is wrapped in a one-element list, so both start messages go through the
        // same path.
        List<ResouceItem> items = new List<ResouceItem>();
        items.Add(item);
        OnStartLoad(items);
    }

    private void OnStartLoad(List<ResouceItem> items)
    {
        LoadManager loadMgr = new LoadManager(items);
        _loadList.Add(loadMgr);
    }

    private void OnEndLoad(LoadManager loadMgr)
    {
        _loadList.Remove(loadMgr);
    }

    #endregion

    #region Load
    public void Update()
    {
        foreach (LoadManager loadMgr in _loadList)
        {
            loadMgr.Update();
        }
    }
    #endregion
}
