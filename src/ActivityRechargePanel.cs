/*
 * Runs the recharge activity page. Init copies the title and description, and Start builds the
 * daily reward rows in status order, the days countdown, the progress bar and the background
 * picture. The background comes first from the shared HudManager cache, then from a persistent
 * file when PlayerPrefs shows it was saved for the same URL. Otherwise it is downloaded, and the
 * download writes the file and records the URL. While enabled, the panel handles claim replies
 * and, on success, shows the rewards and marks the matching row as received.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityRechargePanel : ActivityPanelBase
{
    public ActivityRechargeDataInfo ItemPrefab;
    public RechargeDaysPanel RechargeDaysPanel;
    public RechargeProgressPanel RechargeProgressPanel;
    public UIGrid DayliyGrid;
    public UITexture textureBg;
    private Texture2D _downloadBgTexture;

    private string _texURL;

    public UILabel title;
    public UILabel Des;

    /**show接口**/
    public override void Init(DataActivity data)
    {
        if (data != null)
        {
            if (data.type == ActivityType.Recharge)
            {
                title.text = data.TitleDes;
                Des.text = data.Des;
                // This is only set for recharge activities. Start passes it to RechargeDaysPanel,
                // so Init has to run with recharge data before the first frame.
                _activitydata = data;
            }
        }
        base.Init(data);
    }


    private bool _init = false;
    private DataActivity _activitydata;
    private List<ActivityRechargeDataInfo> _dailyList = new List<ActivityRechargeDataInfo>();

    /// <summary>
    /// Pairs with the listener added in OnEnable so claim replies are not delivered to a disabled
    /// panel.
    /// </summary>
    void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7516).ToString(), UpdateUIItemTips);
    }

    void OnDisable()
    {
        // Uses the same key and handler that OnEnable added; a different key or handler would
        // leave the earlier listener registered.
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(
            ((ushort)7516).ToString(), UpdateUIItemTips);
    }

    void Start()
    {
        // Hides the template so that only the clones made in ShowGridItemList appear.
        ItemPrefab.gameObject.SetActive(false);
        ShowGridItemList();
        RechargeDaysPanel.Init(_activitydata);


        _texURL = null;
        // The URL comes from entry 9 of the version picture table. A missing entry or an empty URL
        // leaves the background as it is.
        if (XmlsManager.Inst.versionpic.List.ContainsKey(9))
        {
            _texURL = XmlsManager.Inst.versionpic.List[9].pic;
        }

        if (_texURL != null && _texURL.Length > 0)
        {
            LoadTexture();
        }
    }


    private void ShowGridItemList()
    {
        var lst = ProxyTask.Instance.GetTaskRechargeDataList();
        // Runs before the empty-list check, so the progress bar is built even when there are no
        // rows.
        RechargeProgressPanel.Init();
        lst = SortByQuality(lst);


        if (lst.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < lst.Count; i++)
        {
            var data = XmlsManager.Inst.mission.getDataById(lst[i].id);
            // Tasks without a mission config get no row.
            if (data == null) continue;
            var item = ((GameObject)GameObject.Instantiate(ItemPrefab.gameObject)).GetComponent<ActivityRechargeDataInfo>();
            item.name = lst[i].id.ToString();
            item.transform.parent = DayliyGrid.transform;
            item.transform.localScale = new Vector3(1, 1, 1);
            ActivityRechargeDataInfo exitem = item.GetComponent<ActivityRechargeDataInfo>();
            exitem.gameObject.SetActive(true);
            DayliyGrid.enabled = true;

            exitem.Init(this, data, lst[i]);
            _dailyList.Add(exitem);
        }
    }

    //排序优先级
    List<DataTask> SortByQuality(List<DataTask> _list)
    {
        // Stable three-way partition: claimable tasks come first, then the rest, then completed
        // ones, each group in its original order. For example, [Complete, CanGet, Other, CanGet]
        // becomes [CanGet, CanGet, Other, Complete].
        List<DataTask> m_list_cough = new List<DataTask>();
        List<DataTask> m_list_not = new List<DataTask>();
        List<DataTask> m_list_get = new List<DataTask>();
        foreach (DataTask item in _list)
        {
            if (item.stat == AchievementType.Task_CanGet)
            {
                m_list_cough.Add(item);
            }
            else if (item.stat == AchievementType.Task_Complete)
            {
                m_list_get.Add(item);
            }
            else
            {
                m_list_not.Add(item);
            }
        }
        m_list_cough.AddRange(m_list_not);
        m_list_cough.AddRange(m_list_get);

        return m_list_cough;

    }



    public void showItemInfoPanel(WeaponType weaponType, int baseId)
    {

        if (baseId >= 1000000)
        {
        }
    }

    private void LoadTexture()
    {

        // A texture cached by an earlier load of the same URL is reused without touching disk or
        // network.
        if (HudManager.Instance.LoadTextures.ContainsKey(_texURL))
        {
            LoadResult(HudManager.Instance.LoadTextures[_texURL], _texURL);
        }
        if (_downloadBgTexture == null)
        {
            if (HasActivityPicPrefs())
            {
                // The saved file is only used when the URL stored in PlayerPrefs matches the
                // current one; a changed URL forces a new download.
                if (GetActivityPicPrefs() == _texURL)
                {

                    byte[] data = GameRunningData.Instance.LoadPersisResource(GetPersistentData());
                    if (data == null || data.Length == 0)
                    {
                        GameRunningData.Instance.StartDownloadResource(_texURL, DownloadTextureResult);
                    }
                    else
                    {
                        // LoadImage resizes the texture to the decoded image, and Compress then
                        // compresses it in memory.
                        Texture2D texture = new Texture2D(1136, 640, TextureFormat.ETC_RGB4, false);
                        texture.LoadImage(data);
                        texture.Compress(false);
                        LoadResult(texture, _texURL);
                    }
                }
                else
                {
                    GameRunningData.Instance.StartDownloadResource(_texURL, DownloadTextureResult);
                }
            }
            else
            {
                GameRunningData.Instance.StartDownloadResource(_texURL, DownloadTextureResult);
            }
        }
    }

    private void LoadResult(Texture2D texture, string URL)
    {
        _downloadBgTexture = texture;
        textureBg.mainTexture = _downloadBgTexture;
        // Also stores the texture in the shared cache, so later opens take the first branch of
        // LoadTexture.
        HudManager.Instance.LoadTextures[URL] = _downloadBgTexture;
    }

    //** 活动背景图
    private string _picKey1 = "VersionRechargePicURL_1";

    private bool HasActivityPicPrefs()
    {
        return PlayerPrefs.HasKey(_picKey1);
    }

    private string GetActivityPicPrefs()
    {
        return PlayerPrefs.GetString(_picKey1);
    }

    private void SetActivityPicPrefs()
    {
        PlayerPrefs.SetString(_picKey1, _texURL);
    }

    private string GetPersistentData()
    {
        // The file name is the last segment of the URL, e.g. "a/b/bg.jpg" gives "bg.jpg".
        return Application.persistentDataPath + "/" + PathTool.Platform + "activityres/" + GetPicName();
    }

    public string GetPicName()
    {
        string[] addr_split = _texURL.Split('/');
        if (addr_split != null && addr_split.Length != 0)
        {
            return addr_split[addr_split.Length - 1];
        }
        return null;
    }

    private void DownloadTextureResult(WWW www)
    {
        DownloadTextureResult(www.texture);
    }

    private void DownloadTextureResult(Texture2D texture)
    {
        // A failed download leaves the stored URL unchanged, so the next open downloads again.
        if (texture == null)
        {
            return;
        }
        // The texture is encoded before Compress, so the file is written from the uncompressed
        // pixels. The URL is recorded last, only after the file and the texture are in place.
        GameRunningData.Instance.WritePersisResource(GetPersistentData(), texture.EncodeToJPG());
        texture.Compress(false);
        LoadResult(texture, _texURL);
        SetActivityPicPrefs();
    }

    private void UpdateUIItemTips(MsgBase msg)
    {
        MsgChargeTaskCzilGet _data = msg as MsgChargeTaskCzilGet;

        // A non-zero ErrorId leaves every row as it is. On success, the popup and the received
        // mark go to the row whose Id matches the reply's task.
        if (_data.ErrorId == 0)
        {
            foreach (ActivityRechargeDataInfo item in _dailyList)
            {
                if (_data.TaskId == item.Id)
                {
                    ShowResult(_data.List);
                    item.UpdataItemUI();
                }
            }


        }
    }

    private void ShowResult(List<RechargeData> ranageDataList)
    {
        // Gathers one tip per entry with a non-zero item id and shows the popup only if at least
        // one was found.
        List<object> prize = new List<object>();

        RechargeData _data = null;
        for (int i = 0; i < ranageDataList.Count; i++)
        {
            _data = ranageDataList[i];

            GetReward(ref prize, _data);
        }

        if (prize.Count > 0)
        {
            TipPropSubWin.ShowPropReward(new object[] { 0, prize.ToArray() });
        }
    }

    /// <summary>
    /// 奖励
    /// </summary>
    /// <param name="elem"></param>
    private void GetReward(ref List<object> lst, RechargeData elem)
    {
        if (elem == null) return;

        TipsUibase _tips = null;

        if (elem.ItemId != 0)
        {
            _tips = GetRewardElem(elem.ItemId, elem.Itemnum);
            if (_tips != null)
            {
                lst.Add(_tips);
            }
        }
    }

    private TipsUibase GetRewardElem(int id, int count)
    {

        // The lookup fills display data for the id and gets the reply's count; a null lookup
        // result adds no entry.
        if (id != 0)
        {

            TipsUibase _temp = new TipsUibase();
            EquipTool.GetTipsUIBaseByID(id, ref _temp);
            if (_temp != null)
            {
                _temp.num = count;
            }
            else
            {
                return null;
            }
            return _temp;
        }

        return null;
    }

}
