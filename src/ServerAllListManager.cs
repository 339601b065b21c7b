/*
 * Full server-selection window. Awake hides both prefabs and pre-creates five server cells in
 * Areagrid. ShowServerList picks the default server and builds one button per server group the
 * first time it runs, then shows the first group. ShowServers fills the cells with a group's
 * servers, reusing cells, adding more when needed and hiding the leftovers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CSUI.Core;

public class ServerAllListManager : BaseWin
{
    /// <summary>
    /// Number of server cells created up front; more are added on demand.
    /// </summary>
    private const int MAX_COUNT = 5;
    #region
    public GameObject GameUpServerItemPrefab;

    public GameObject GameAreaItemPrefab;

    public UIGrid grid;

    public UIGrid Areagrid;

    private List<Transform> _gridItemList;

    /// <summary>
    /// Starts at 0, meaning no server has been chosen yet.
    /// </summary>
    protected int clickSeverDataId;

    public UILabel ServerName;
    #endregion

    private List<GameUpServerItemManager> vItemManagerList = new List<GameUpServerItemManager>();
    // Use this for initialization
    void Awake()
    {
        // Clones copy the inactive state, so a cell stays hidden until it is filled.
        GameUpServerItemPrefab.SetActive(false);
        GameAreaItemPrefab.SetActive(false);
        InitGridItem();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void InitGridItem()
    {
        _gridItemList = new List<Transform>();
        for (int i = 0; i < MAX_COUNT; i++)
        {
            CreateGridItem();
        }
    }

    void CreateGridItem()
    {
        GameObject item = (GameObject)Instantiate(GameAreaItemPrefab);
        item.transform.parent = Areagrid.transform;
        item.transform.localScale = new Vector3(1f, 1f, 1f);
        _gridItemList.Add(item.transform);
    }

    /// <summary>
    /// At the first recommended server, if there is a last-login record, its LastLandId is used; a
    /// value of 0 or less falls back to the recommended id, and the label then shows the
    /// recommended server's name. Without a record, the recommended id is used only when nothing is
    /// chosen yet. A server whose id matches the chosen one also sets the label.
    /// </summary>
    public void ShowServerList()
    {
        gameObject.SetActive(true);

        int count = GameProData.Inst().ServerList.serverList.Count;
        foreach(KeyValuePair<int, ServerData> v in GameProData.Inst().ServerList.serverList)
        {
            if(v.Value.isRecommend == 1)
            {
                List<ServerData> dataList = GameProData.Inst().ServerList.lastLandServerList;
                if(dataList != null && dataList.Count > 0)
                {
                    this.clickSeverDataId = dataList[0].LastLandId;
                    this.clickSeverDataId = this.clickSeverDataId <= 0 ? v.Value.id : this.clickSeverDataId;
                    updateLabelShow(m_selfTransform,"ServerName",v.Value.GameServerName);
                    break;
                }
                this.clickSeverDataId = this.clickSeverDataId <= 0 ? v.Value.id : this.clickSeverDataId;
            }
            if (this.clickSeverDataId == v.Value.id)
            {
                updateLabelShow(m_selfTransform,"ServerName",v.Value.GameServerName);
            }
        }

        // Group buttons are built only once, when the grid is still empty. Later calls reuse them.
        if (grid.GetChildList().Count <= 0)
        {
            var vTempList = GameProData.Inst().ServerList._gameUpServerList;
            foreach (var item in vTempList.Keys)
            {
                GameObject vItem = (GameObject)Instantiate(GameUpServerItemPrefab);
                vItem.name = item;
				vItem.transform.parent = grid.transform;
				vItem.transform.localScale = new Vector3(1f, 1f, 1f);
                grid.AddChild(vItem.transform);
                GameUpServerItemManager manager = vItem.GetComponent<GameUpServerItemManager>();
                manager.gameObject.SetActive(true);
                manager.Init(this, item);
                vItemManagerList.Add(manager);
            }

            vItemManagerList[0].ShowServers();
        }
    }

    /// <summary>
    /// Looks up the group's server ids. A null or empty group leaves the current cells as they
    /// were.
    /// </summary>
    public void ShowServers(string groupId)
    {
        List<int> serverList = GameProData.Inst().ServerList._gameUpServerList[groupId];
        if (serverList == null || serverList.Count == 0)
        {
            return;
        }
        ShowServerItemList(serverList);
    }

    /// <summary>
    /// Ids not found in the server list are skipped and take no cell, so filled cells stay
    /// contiguous. Example: ids 7, 9 and 12 with 9 missing fill cells 0 and 1, and
    /// SetGridItemActive hides cells 2 to 4.
    /// </summary>
    void ShowServerItemList(List<int> serverList)
    {
        Transform vItemCell = null;
        int serverListCount = 0;
        for (int i = 0; i < serverList.Count; i++)
        {
            ServerData vServerData = GameProData.Inst().ServerList.findServerByID(serverList[i]);
            if (vServerData == null)
            {
                continue;
            }

            if (serverListCount < _gridItemList.Count)
            {
                vItemCell = _gridItemList[serverListCount];
            }
            else
            {
                CreateGridItem();
                vItemCell = _gridItemList[serverListCount];
            }

            LoginData vLoginData = _gridItemList[serverListCount].GetComponent<LoginData>();
            vLoginData.gameObject.SetActive(true);
            vLoginData.Init(vServerData);

            serverListCount++;

        }

        SetGridItemActive(serverListCount);

    }

    /// <summary>
    /// Hides every cell from the given index to the end.
    /// </summary>
    void SetGridItemActive(int length)
    {
        for (int i = length; i < _gridItemList.Count; i++)
        {
            _gridItemList[i].gameObject.SetActive(false);
        }
    }

    public void OnClose()
    {
        Close();
    }

}
