/*
 * Server-selection window. ShowServerList stores the close callback, shows the last used remote,
 * and fills one AppRegion view per region from AppStartManager, reusing earlier views. It then
 * pings every server in priority order through a coroutine. Choosing an item copies its remote
 * into curRemote, invokes the close callback and hides the window. OnDisable destroys all pending
 * ping objects.
 */
using UnityEngine;
using System.Collections;
using AppStart;
using AppStart.Version;
using System.Collections.Generic;

public class UIServerList : VRMonoBehaviour
{
    /// <summary>
    /// One shared yield instruction is reused for every coroutine step instead of allocating one
    /// per frame.
    /// </summary>
    private static WaitForFixedUpdate WaitForFixedUpdate = new WaitForFixedUpdate();
    public GameObject ItemPrefab;
    public GameObject RegionPrefab;
    /// <summary>
    /// 服务器地区列表
    /// </summary>
    public UIGrid regioncontainer;
    /// <summary>
    /// 当前选中的服务器名称
    /// </summary>    
    public AppCurServer cur;
    /// <summary>
    /// 刷新某个服务器事件，后台暂未使用
    /// </summary>
    public Callback onRefresh;

    /// <summary>
    /// 当前服务网络状态
    /// </summary>
    protected UILabel ServerName;
    private Callback _onClose;
    private List<AppRegion> _regions = new List<AppRegion>();

    List<AppRegion.PingNet> ping = new List<AppRegion.PingNet>();

    private void Awake()
    {
        // The prefabs act as hidden templates; only their clones are activated.
        ItemPrefab.SetActive(false);
        RegionPrefab.SetActive(false);
    }
    /// <summary>
    /// 服务器列表
    /// </summary>
    /// <param name="onClose"></param>
    public void ShowServerList(Callback onClose)
    {
        _onClose = onClose;
        gameObject.SetActive(true);
        cur.SetData(AppStartManager.Inst.remote.lastRemote);
        List<AppRemote.Region> regions = FitlerServerListAtRegion();
        // Runs to the larger of the view count and the region count. For example, 5 views and 3
        // regions fill views 0–2 and hide views 3–4, while 2 views and 4 regions instantiate two
        // more views.
        for (int i = _regions.Count > regions.Count ? _regions.Count : regions.Count, j = 0; j < i; j++)
        {
            if (_regions.Count <= j)
            {
                GameObject go = (GameObject)GameObject.Instantiate(RegionPrefab);
                go.transform.parent = regioncontainer.transform;
                go.transform.Reset();
                go.SetActive(true);
                _regions.Add(go.GetComponent<AppRegion>());
            }
            if (regions.Count > j)
            {
                _regions[j].name = j.ToString();
                _regions[j].gameObject.SetActive(true);
                _regions[j].onSelect = OnSelectServer;
                _regions[j].InitRegion(regions[j], ItemPrefab);
            }
            else
            {

                _regions[j].gameObject.SetActive(false);
            }
        }

        StartWhilePing();
    }

    public void StartWhilePing()
    {
        ping.Clear();
        List<AppRemote.Region> regions = FitlerServerListAtRegion();
        List<AppRemote.Remote> all = new List<AppRemote.Remote>();
        int i = regions.Count;
        for (int j = 0; j < i; j++)
        {
            // Flattens every region's servers into one list, then sorts it by ascending priority
            // before the ping objects are made.
            all.InsertRange(all.Count, regions[j].group);
        }
        all.Sort(SortRemote);
        i = all.Count;
        for (int j = 0; j < i; j++)
        {
            ping.Add(new AppRegion.PingNet(all[j]));
        }
        StartCoroutine(WhilePingByRemote(ping));
    }

    private void OnDisable()
    {
        int i = ping.Count;
        for (int j = 0; j < i; j++)
        {
            ping[j].Destroy();
        }
    }


    /// <summary>
    /// Pings servers one at a time. The current one is started, and the loop advances when it is
    /// destroyed or times out. Every fixed step, all entries are scanned for Done, completed and
    /// destroyed, and counted. The loop ends when the finished count reaches the list size. At
    /// least one entry is required, because pings[0] is read before the loop.
    /// </summary>
    IEnumerator WhilePingByRemote(List<AppRegion.PingNet> pings)
    {
        int count = pings.Count;
        int index = 0;
        int finish = 0;
        AppRegion.PingNet cur = null;
        cur = pings[index];
        while (count > finish)
        {
            if (cur != null)
            {
                if (cur.state == AppRegion.PingNet.State.None)
                {
                    cur.Ping();
                }
                if (cur.state == AppRegion.PingNet.State.Destroy || cur.TimeOut)
                {
                    // At the last entry the index stays put, and the loop keeps waiting for the
                    // remaining Done results.
                    if (pings.Count - 1 > index)
                    {
                        index++;
                        cur = pings[index];
                        cur.Ping();
                    }
                }
            }
            int i = 0;
            while (i < count)
            {
                if (pings[i].state == AppRegion.PingNet.State.Done)
                {
                    pings[i].OnPingComplete();
                    pings[i].Destroy();
                    finish++;
                }
                i++;
            }
            yield return WaitForFixedUpdate;
        }
    }

    /// <summary>
    /// Orders ascending, so lower priority values are pinged first; equal priorities compare as 0.
    /// </summary>
    int SortRemote(AppRemote.Remote a, AppRemote.Remote b)
    {
        if (a.priority > b.priority)
        {
            return 1;
        }
        else if (a.priority == b.priority)
        {
            return 0;
        }
        return -1;
    }

    void OnSelectServer(AppServerItem item)
    {
        cur.SetData(item.Remote); 
        // Copies into the existing curRemote object instead of replacing the reference.
        item.Remote.CopyTo(AppStartManager.Inst.remote.curRemote);
        OnClose();
    }
    /// <summary>
    /// 按地区属性的服务器列表
    /// </summary>
    /// <returns></returns>   
    List<AppRemote.Region> FitlerServerListAtRegion()
    {
        return AppStartManager.Inst.remote.Regions;
    }
    /// <summary>
    /// 关闭窗口
    /// </summary>
    private void OnClose()
    {
        if (_onClose != null)
        {
            _onClose();
        }
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Only invokes onRefresh; the id and item arguments are ignored.
    /// </summary>
    private void ClickServerItem(int id, LoginData item)
    {
        if (onRefresh != null)
        {
            onRefresh();
        }
    }
}
