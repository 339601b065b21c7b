/*
 * Popup window that lists each entry of the pay table's exchange dictionary as an
 * ExchangediamondItem row, beside VIP progress, a platform month-card button and web-pay buttons.
 * Each enable destroys the old rows, creates one per entry, sorts them, parents them under the
 * grid and lays it out shortly after. Double-reward ids arrive as JSON bytes in
 * ProxyPlayer.ReceDoubleData. Update polls that field, CheckDouble records the listed ids, and a
 * RefreshDiamondItem broadcast makes each active row re-check its tip. A background picture from
 * the version-picture table comes from a shared cache, a persisted file or a download.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using CSUI.Core;
using UnityEngine;

public class ExchangediamondPanel : UIBaseWindow
{
    /// <summary>
    /// These are templates indexed by a pay entry's icon value. InitBigCoin fills in missing
    /// atlases and hides them, and items clone them through CreateBigCoin.
    /// </summary>
    public List<GameObject> BigCoinPics;
    public UIButton CloseBtn;
    public UIButton VipBtn;
    public WinVipDataPanel VipDataPanel; 
    public GameObject ItemPref;
    public UIGrid Grid;
    private List<ExchangediamondItem> _exchangeItems = new List<ExchangediamondItem>();
    public static string RefreshDiamondItem = "RefreshDiamondItem";

    public static string CheckDoubleItem = "CheckDoubleItem";

    public UITexture textureBg;
    private Texture2D _downloadBgTexture;
    private string _texURL;
    private string _picKey1 = "VersionPicURL_1";

    public GameObject ViVnShowPart;

    public UIButton sdkDiamondBtn;

    public UIButton webDiamondBtn;
    

    public UIButton webMonthBtn;

    public GameObject CreateBigCoin(int index)//pay表中的icon决定id
    {
        // The icon value is used directly as a list index, so it must lie between 0 and
        // BigCoinPics.Count-1.
        return Instantiate(BigCoinPics[index]) as GameObject;
    }

    public override void InitWindowOnAwake()
    {
        // When the flag is 0, both web-pay buttons are hidden; otherwise their state is left
        // unchanged.
        if (GameProData.Inst().webBtnShow == 0)
        {
            webDiamondBtn.gameObject.SetActive(false);
            webMonthBtn.gameObject.SetActive(false);
        }
        windowID = HudType.ExchangeDPanel;
        windowData.windowType = UIWindowType.PopUp;
        base.InitWindowOnAwake();
        this.transform.localPosition = new Vector3(0f, 0f, -1000);
        InitBigCoin();
        ItemPref.gameObject.SetActive(false);
        // ShowWindow calls this method on every show, so every step here repeats. Handlers are
        // assigned with =, so they replace earlier ones rather than stacking.
        UIEventListener.Get(CloseBtn.gameObject).onClick = OnCloseBtnClick;
        UIEventListener.Get(VipBtn.gameObject).onClick = OnVipBtnClick;
        UIEventListener.Get(sdkDiamondBtn.gameObject).onClick = OnSDKBtnClick;
        UIEventListener.Get(webDiamondBtn.gameObject).onClick = OnWebDiamondBtnClick;
        UIEventListener.Get(webMonthBtn.gameObject).onClick = OnWebMonthBtnClick;
        VipDataPanel.Init();
        _texURL = null;
        // The URL comes from the version-picture entry with key 1. A missing entry or an empty
        // string skips loading and leaves the background unchanged.
        if (XmlsManager.Inst.versionpic.List.ContainsKey(1))
        {
            _texURL = XmlsManager.Inst.versionpic.List[1].pic;
        }
        if (_texURL != null && _texURL.Length > 0)
        {
            LoadTexture();

        }
    }

    public override void ShowWindow()
    {
        this.InitWindowOnAwake();
        base.ShowWindow();
    }

    // Use this for initialization
    void Start()
    {
        
    }

    ~ExchangediamondPanel()
    {
    }

    private void RefreshInit(MsgBase msg)
    {
        VipDataPanel.Init();
    }

    /// <summary>
    /// Packs are rebuilt from the pay table on every enable; the previous items are destroyed and
    /// _exchangeItems is cleared first.
    /// </summary>
    private void OnEnable()
    {
        // The listener is added here and released in OnDisable, so VIP data refreshes only while
        // the window is enabled.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7036).ToString(), RefreshInit);

        // For Vietnamese, the alternative part is shown and the method returns early. Rows are not
        // rebuilt, the RefreshDiamondItem listener is not added, and CheckDouble is not run.
        if (LanguageManager.CurrentLanguage == Language.viVn)
        {
            ViVnShowPart.SetActive(true);
            return;
        }
        else
        {
            ViVnShowPart.SetActive(false);
        }

        foreach (ExchangediamondItem oldItem in _exchangeItems)
        {
            if (oldItem != null)
            {
                Destroy(oldItem.gameObject);
            }
        }
        _exchangeItems.Clear();

		foreach (Pay exchangeData in XmlsManager.Inst.pay.ExchangeDataDict.Values)
        {
            CreateExchangeItem(exchangeData);
        }
        SortById();
        foreach (ExchangediamondItem item in _exchangeItems)
        {
            item.transform.parent = Grid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;            
            // Clones start inactive because the prefab was hidden in InitWindowOnAwake. Each one
            // is activated only after it sits under the grid with its position and scale reset.
            item.gameObject.SetActive(true);
        }
       
        // Invoke calls Reposition by name 0.1 s later, after every row is active under the grid.
        Invoke("Reposition", 0.1f);
        Broadcast.BroadcastMsg.Instance.AddListener(RefreshDiamondItem, Refresh);

        // This handles double data that arrived while the window was disabled.
        CheckDouble();
    }

    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7036).ToString(), RefreshInit);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(RefreshDiamondItem, Refresh);
    }

    void Update()
    {

        // The field is polled every frame. CheckDouble clears it, so each payload is handled once.
        if (ProxyPlayer.Instance.ReceDoubleData != null)
        {
            CheckDouble();
        }
    }

    private void SortById()
    {
        _exchangeItems.Sort(new ExchanageComparison().Compare);
    }

    private void Reposition()
    {
        Grid.enabled = true;
        Grid.repositionNow = true;
    }

    private void CreateExchangeItem(Pay data)
    {
        ExchangediamondItem exchnageItemDisPlay = (Instantiate(ItemPref.gameObject) as GameObject).GetComponent<ExchangediamondItem>();
        exchnageItemDisPlay.Init(data, this);
        _exchangeItems.Add(exchnageItemDisPlay);
    }

    private void OnCloseBtnClick(GameObject gameObj)
    {
        UIManager.GetInstance().HideWindow(this.GetID);
    }

    private void OnVipBtnClick(GameObject gameObj)
    {
        UIManager.GetInstance().ShowWindow(HudType.winVip, this.GetID);
    }

    public override void HideWindow(Action action)
    {
        base.HideWindow(action);
    }

    private void OnSDKBtnClick(GameObject gameObj)
    {
        PhonePlatformEvent.PlatformPay("1001", "Month Card", string.Empty, 30, 0, 1, string.Empty, GameConstData.rate, "000");
    }

    private void OnWebDiamondBtnClick(GameObject gameObj)
    {
        PhonePlatformEvent.PlatformWebPay(false);
   }

    private void OnWebMonthBtnClick(GameObject gameObj)
    {
        PhonePlatformEvent.PlatformWebPay(true);
    }

    #region init bigcoin
    public void InitBigCoin()
    {
        for (int i = 0; i < BigCoinPics.Count; i++)
        {
            UISprite[] bigCoinSprs = BigCoinPics[i].GetComponentsInChildren<UISprite>();
            for (int j = 0; j < bigCoinSprs.Length; j++)
            {
                if (bigCoinSprs[j].atlas == null)
                {
                    bigCoinSprs[j].atlas = UITools.UpdateAtlas(bigCoinSprs[j].spriteName);
                }
            }
            BigCoinPics[i].gameObject.SetActive(false);
        }
    }
    #endregion

    
    #region CheckDouble
    void CheckDouble()
    {

        if (ProxyPlayer.Instance.ReceDoubleData != null)
        {
            byte[] bytes = ProxyPlayer.Instance.ReceDoubleData;
            // The field is cleared before parsing, so the same bytes are never processed twice,
            // even if parsing throws.
            ProxyPlayer.Instance.ReceDoubleData = null;
            string result = Encoding.UTF8.GetString(bytes);
            Hashtable getHash = MiniJsonExtensions.hashtableFromJson(result);
            if (getHash.ContainsKey("result"))
            {


                int itemId = -1;
                // Only result 0 is acted on. Any other value, or a payload without result, records
                // nothing.
                int iRequestState = int.Parse(getHash["result"].ToString());

                if (iRequestState == 0)
                {
                    ArrayList alist = (ArrayList)getHash["double"];

                    for (int j = 0; j < alist.Count; j++)
                    {
                        // Entries that parse as int are marked and others are skipped; for
                        // example, ["2","x",5] marks 2 and 5.
                        if (int.TryParse(alist[j].ToString(), out itemId))
                        {
                            ProxyPlayer.Instance.SetExchangeDouble(itemId);

                        }
                    }

                }
            }
            
        }
    }

    private void Refresh()
    {
        for (int i = 0; i < _exchangeItems.Count; i++)
        {
            // Destroyed or inactive rows are skipped.
            if (_exchangeItems[i] != null && _exchangeItems[i].gameObject.activeSelf)
            {
                _exchangeItems[i].Refresh();
            }
        }
    
    }

    #endregion
    #region 图片显示 0621


    private void LoadTexture()
    {
        // A texture that HudManager already holds for this URL goes through LoadResult. That sets
        // _downloadBgTexture, so the check below skips the file and the download.
        if (HudManager.Instance.LoadTextures.ContainsKey(_texURL))
        {
            LoadResult(HudManager.Instance.LoadTextures[_texURL], _texURL);
        }

        if (_downloadBgTexture == null)
        {
            if (HasActivityPicPrefs())
            {

                // The persisted file is reused only when PlayerPrefs holds the same URL as the
                // last successful download. A changed URL or a missing key starts a fresh
                // download.
                if (GetActivityPicPrefs() == _texURL)
                {


                    byte[] bytes = GameRunningData.Instance.LoadPersisResource(GetPersistentData());
                    if (bytes == null || bytes.Length == 0)
                    {

                        GameRunningData.Instance.StartDownloadResource(_texURL, DownloadTextureResult);


                    }
                    else
                    {
                        // The 512x256 size is only a starting value; LoadImage replaces it with
                        // the decoded image's size.
                        Texture2D texture = new Texture2D(512, 256, TextureFormat.RGBA32, false);

                        texture.LoadImage(bytes);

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

    }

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
        // Example: a URL ending in ".../bg.png" maps to persistentDataPath + "/" +
        // PathTool.Platform + "activityres/bg.png".
        return Application.persistentDataPath + "/" + PathTool.Platform + "activityres/" + GetPicName();

    }

    public string GetPicName()
    {
        // Returns the text after the last slash. A URL without any slash is returned whole.
        string[] url = _texURL.Split('/');
        if (url != null && url.Length != 0)
        {
            return url[url.Length - 1];
        }
        return null;

    }

    private void DownloadTextureResult(WWW www)
    {
        DownloadTextureResult(www.texture);
    }

    private void DownloadTextureResult(Texture2D texture)
    {
        // A null texture changes nothing, so the prefs and the file stay as they were and the next
        // load retries.
        if (texture == null)
        {
            return;
        }
        LoadResult(texture, _texURL);
        // Recording the URL lets LoadTexture later decide whether the persisted file can be
        // reused.
        SetActivityPicPrefs();

        // The URL's extension picks the encoding: .jpg is written as JPG, and anything else as
        // PNG.
        if (_texURL.EndsWith(".jpg"))
        {
            GameRunningData.Instance.WritePersisResource(GetPersistentData(), texture.EncodeToJPG());
        }
        else
        {
            GameRunningData.Instance.WritePersisResource(GetPersistentData(), texture.EncodeToPNG());
        }

    }


    #endregion
}
