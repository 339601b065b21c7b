/*
 * Consecutive-recharge activity panel. Start finds the activity's show data by matching BaoliuId4
 * to the activity id and collects its reward progress entries. When their count matches the shop
 * list for home page 90, it creates one item per shop entry, paired by index. It then shows a
 * banner picture: a saved file when the saved address still matches, otherwise a download that is
 * saved and recorded. While the panel is enabled, REWARDPROGRESS broadcasts make every item
 * re-read its reward data.
 */
using Broadcast;

/// <summary>
/// 连续充值活动
/// </summary>
public class ActivityContinuityPanel : ActivityPanelBase {
    /// <summary>
    /// 充值送钻的礼包Item
    /// </summary>
    public UnityEngine.GameObject ItemPref;
    /// <summary>
    /// 连续充值送钻第一页
    /// </summary>
    public UIGrid GridOne;
    /// <summary>
    /// 连续充值送钻第二页
    /// </summary>
    public UIGrid GridTwo;
    /// <summary>
    /// 抽奖背景图片
    /// </summary>
    public UITexture ShowTexture;

    /// <summary>
    /// 活动系统数据
    /// </summary>
    private DataActivity _data;
    /// <summary>
    /// Last matching show data found in Start; every later step reads its ActivityId, Title or
    /// PicAddr.
    /// </summary>
    private ActivityShowData _showdata;
    #region 背景图片

    /// <summary>
    /// 连续充值送钻背景图片
    /// </summary>
    protected UnityEngine.Texture2D _picDownloadTexture = null;

    /// <summary>
    /// File name of the picture, refreshed by each GetPersistentData call.
    /// </summary>
    private string _texURL;
    #endregion

    public UILabel title;

    /// <summary>
    /// 创建充值送钻预设体并且存储下来
    /// </summary>
    private System.Collections.Generic.List<ActivityContinuityItem> _itemlist = new System.Collections.Generic.List<ActivityContinuityItem>();
    /// <summary>
    /// 进度数据储存
    /// </summary>
    private System.Collections.Generic.List<ActivityRewardData> _rewardList = new System.Collections.Generic.List<ActivityRewardData>();
    /// <summary>
    /// 活动数据初始化 
    /// </summary>
    /// <param name="data">活动数据</param>
    public override void Init(DataActivity data) {
        // Kept in this class as well, because the base class field is private.
        this._data = data;
        base.Init(_data);
    }

    void OnEnable() {
        // Registered on enable and released on disable, so a hidden panel gets no progress
        // updates.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)UpdateDataMsgId.REWARDPROGRESS).ToString(), RefreshState);
    }

    void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)UpdateDataMsgId.REWARDPROGRESS).ToString(), RefreshState);
    }

    /// <summary>
    /// 数据读取
    /// </summary>
    public void Start()
    {
        foreach (ActivityShowData item in ProxyActivity.Instance.MsgActivityShow.ShowDatas)
        {
            // When several entries match, the last one wins.
            if (_data.id == item.BaoliuId4)
            {
                _showdata = item;
            }

        }
        foreach (ActivityRewardData item in ProxyActivity.Instance.MsgActivityRewardData.RewardDatas)
        {
            if (_showdata.ActivityId == item.ActivityId)
            {
                _rewardList.Add(item);
            }
        }

        if (title != null)
        {
            title.text = _showdata.Title;
        }


        ItemPref.gameObject.SetActive(false);

        System.Collections.Generic.List<ShopData> curShopDatas = ProxyShopStore.Instance.GetShopIDListByHomePage(90);
        // Items are created only if the counts match, so shop entry i always pairs with reward
        // entry i; otherwise the panel shows no items.
        if (_rewardList.Count == curShopDatas.Count)
        {
            for (int i = 0; i < curShopDatas.Count; i++)
            {
                ActivityContinuityItem item = null;
                // The first three items go to GridOne and the rest to GridTwo.
                if (i < 3)
                {
                    item = CreateItem(curShopDatas[i], GridOne);
                }
                else
                {
                    item = CreateItem(curShopDatas[i], GridTwo);
                }
                item.InitRewardData(_rewardList[i]);
                _itemlist.Add(item);
            }
        }

        // Runs only when no picture is loaded yet. The saved file is used only if the address
        // stored in PlayerPrefs equals the current one; a changed address, a missing key or an
        // empty file leads to a download.
        if (_picDownloadTexture == null)
        { //在这里读取图片
            if (HasActivityPicPrefs())
            {
                if (GetActivityPicPrefs() == _showdata.PicAddr)
                {
                    byte[] data = GameRunningData.Instance.LoadPersisResource(GetPersistentData());

                    if (data == null || data.Length == 0)
                    {
                        GameRunningData.Instance.StartDownloadResource(_showdata.PicAddr,
                       new Callback<UnityEngine.WWW>(DownloadTextureResult));
                    }
                    else
                    {
                        // LoadImage replaces the 256x256 placeholder size with the image's own,
                        // and Compress(false) then compresses it.
                        UnityEngine.Texture2D text2D = new UnityEngine.Texture2D(256, 256, UnityEngine.TextureFormat.ETC_RGB4, false);
                        text2D.LoadImage(data);
                        text2D.Compress(false);
                        LoadResult(text2D);
                    }
                }
                else
                {
                    GameRunningData.Instance.StartDownloadResource(_showdata.PicAddr,
                      new Callback<UnityEngine.WWW>(DownloadTextureResult));
                }

            }
            else
            {
                GameRunningData.Instance.StartDownloadResource(_showdata.PicAddr,
                   new Callback<UnityEngine.WWW>(DownloadTextureResult));
            }
        }
    }

    private void RefreshState(MsgBase msg)
    {
        if (msg!=null)
        {
            MsgActivityRewardProgress progressmsg = msg as MsgActivityRewardProgress;
            // The loop runs over _itemlist, which Start fills only when it matches _rewardList in
            // length, so an empty item list is skipped.
            for (int i = 0; i < _itemlist.Count; i++)
            {
                _itemlist[i].InitRewardData(_rewardList[i]);
            }
        }
    }



    /// <summary>
    /// 创建充值送钻Item
    /// </summary>
    public ActivityContinuityItem CreateItem(ShopData dataitem, UIGrid Grid)
    {
        ActivityContinuityItem item = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(ItemPref.gameObject)).GetComponent<ActivityContinuityItem>();
        // Filled with shop data before parenting; Start adds the reward data afterwards.
        item.InitData(dataitem);
        item.transform.parent = Grid.transform;
        item.transform.localScale = UnityEngine.Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }

    /// <summary>
    /// 图片读取
    /// </summary>
    private void LoadResult(UnityEngine.Texture2D texture)
    {
        _picDownloadTexture = texture;
        _picDownloadTexture.name = GetPicName();
        if (ShowTexture != null && _picDownloadTexture != null)
        {
            ShowTexture.mainTexture = _picDownloadTexture;
        }
        // Cached by address in HudManager.LoadTextures, replacing any texture stored there for the
        // same address.
        HudManager.Instance.LoadTextures[_showdata.PicAddr] = _picDownloadTexture;

    }

    public bool HasActivityPicPrefs()
    {
        // The key is Common.ActivityPicKey followed by the activity id, so each activity keeps its
        // own record.
        return UnityEngine.PlayerPrefs.HasKey(Common.ActivityPicKey + _showdata.ActivityId);
    }

    public string GetActivityPicPrefs()
    {
        return UnityEngine.PlayerPrefs.GetString(Common.ActivityPicKey + _showdata.ActivityId);
    }

    public void DownloadTextureResult(UnityEngine.WWW www)
    {
        DownloadTextureResult(www.texture);
    }

	/// <summary>
	/// Downloads the texture result.
	/// </summary>
    private void DownloadTextureResult(UnityEngine.Texture2D texture)
    {
        // A failed download leaves the panel without a picture and records nothing.
        if (texture == null)
        {
            return;
        }
        // Encoded to JPG before Compress changes the texture. The file is written before
        // SetActivityPicPrefs records the address, so a recorded address refers to a file that was
        // written.
        GameRunningData.Instance.WritePersisResource(GetPersistentData(), texture.EncodeToJPG());
        texture.Compress(false);
        LoadResult(texture);

        SetActivityPicPrefs();
    }

    public void SetActivityPicPrefs()
    {
        UnityEngine.PlayerPrefs.SetString(Common.ActivityPicKey + _showdata.ActivityId, _showdata.PicAddr);
    }

    public string GetPersistentData()
    {
        _texURL = GetPicName();
        // Builds persistentDataPath, then "/", then PathTool.Platform, then "activityres/", then
        // the picture's file name.
        return UnityEngine.Application.persistentDataPath + "/" + PathTool.Platform + "activityres/" + _texURL;
    }

    public string GetPicName()
    {
        // Example: "a/b/c.jpg" gives "c.jpg"; an address with no '/' is returned whole.
        string[] path = _showdata.PicAddr.Split('/');

        if (path != null && path.Length != 0)
        {
            return path[path.Length - 1];
        }
        return null;
    }
}
