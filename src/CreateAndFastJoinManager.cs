/*
 * Drives the window where the player picks a game mode and a map, then starts fast matching,
 * creates or searches a room, or enters bot and PVE games. The mode list calls back into
 * ModeChangeCallBack, which records the mode in static fields, swaps the launch buttons and
 * rebuilds the map list from a pool of ChangeMapItem objects. A map item's click returns through
 * OnClickByMapItem, which stores the selected map id in CurMapId and CurMapIdByCreateRoomUI. These
 * static values outlive the window and are read by room creation, the judge request and
 * Invoke_EnterModeBtn. InitMapItem has to run before any map list is built, because it creates the
 * pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Combat;
using CSUI.Core;

public class CreateAndFastJoinManager : CSUI.Core.UIBaseWindow
{
    public UIGrid mapItemContain;
    public UIScrollView mapItemScrollView;
    public UIGrid modeItemContain;
    public Transform cloneMapItem;
    public Transform cloneModelItem;
    public GameObject btnFastJoin;
    public GameObject btnCreatRoom;
    public GameObject btnJudge;

    public UIButton btnES;

    public GameObject btnAdvancedGuide;

    public WinRoomModelManager ModeListManager;
    public FightBeforePanel mFightBeforePanel;

    public GameObject ParticleScaler; //适应粒子大小的脚本
    public GameObject battlehall_tx;

    public WinRoomNoticePanel mWinRoomNoticePanel;
    public GameObject mSwicthBtn;

    public GameObject ChatParent;
    public GameObject HoverChatPrefabs;
    ///已经生成过的mapitem列表
    private List<ChangeMapItem> _mapItemList = new List<ChangeMapItem>();

    /// <summary>
    /// 当前选择的子类型
    /// </summary>
    private string _curSpeMode = "Sn";

    /// <summary>
    /// Player count sent with the create-room request; OnCreateMap sets it to twice the mode's
    /// maxpeople.
    /// </summary>
    private int _playerNum = 10;

    /// <summary>
    /// 永远是当前选中的地图id
    /// </summary>
    private static string curMapId;
    /// <summary>
    /// The getter never returns null or empty: an unset or empty value is replaced by "0" and
    /// stored. CurMapIdByCreateRoomUI, GameMode and ModeName use the same rule.
    /// </summary>
    public static string CurMapId
    {
        get
        {
            if (curMapId == string.Empty || string.IsNullOrEmpty(curMapId))
                curMapId = "0";
            return CreateAndFastJoinManager.curMapId;
        }
        set
        {
            CreateAndFastJoinManager.curMapId = value;
        }
    }
    /// <summary>
    /// createroomui 点击地图 队友其他玩家不会发送短信更新ui 创建不知道选择的mapid 因此赋值createroomui单系
    /// </summary>
    private static string curMapIdByCreateRoomUI;
    /// <summary>
    /// OnClickByMapItem and Invoke_EnterModeBtn write this together with CurMapId, but OnCreateMap
    /// reads only this one to choose the map sent when a room is created.
    /// </summary>
    public static string CurMapIdByCreateRoomUI
    { 
        get {
            if (curMapIdByCreateRoomUI == string.Empty || string.IsNullOrEmpty(curMapIdByCreateRoomUI))
                curMapIdByCreateRoomUI = "0";
            return CreateAndFastJoinManager.curMapIdByCreateRoomUI;
        }
        set
        {
            CreateAndFastJoinManager.curMapIdByCreateRoomUI = value;
        }
    }

    private static string gameMode;
    /// <summary>
    /// Holds the modeStr of the selected mode, compared elsewhere against "Bot", "Pve" and "Spe";
    /// many lookups pass it to getDataByModeStr.
    /// </summary>
    public static string GameMode
    {
        get
        {
            if (gameMode == string.Empty || string.IsNullOrEmpty(gameMode))
                gameMode = "0";
            return CreateAndFastJoinManager.gameMode;
        }

        set
        {
            CreateAndFastJoinManager.gameMode = value;
        }
    }
    private static string  modeName;
    public static string  ModeName
    {
        get
        {
            if (modeName == string.Empty || string.IsNullOrEmpty(modeName))
                modeName = "0";
            return CreateAndFastJoinManager.modeName;
        }

        set
        {
            CreateAndFastJoinManager.modeName = value;
        }
    }

    private static int modeListId;//1001等集合 由FastJoinData里面modeListId给出数值

    /// <summary>
    /// No default is applied here; the value stays 0 until Init sets it from PlayerPrefs or to
    /// 1001.
    /// </summary>
    public static int ModeListId
    {
        get
        {
            return CreateAndFastJoinManager.modeListId;
        }

        set
        {
            CreateAndFastJoinManager.modeListId = value;
        }
    }


    
    /// <summary>
    /// Only written by SetMapData within this class.
    /// </summary>
    XmlMap _mapdata;

    /// <summary>
    /// Map items reused across mode changes. The pool starts with MAX_MAP_COUNT entries and grows
    /// by one whenever CreateMapItemByData asks for an index past its end; items not in
    /// _mapItemList are hidden, not destroyed.
    /// </summary>
    private List<ChangeMapItem> _mapItemListPools;

    /// <summary>
    /// Filled from GetMapListByMode in ShowMapListByMode; the items actually shown are built from
    /// the mode's modeMap.
    /// </summary>
    private List<XmlMap> _mapList;
    


    public RoomSearchPanel SearchRoomPanel;
    public JudgeSearchPanel SearchJudgePanel;

    public ServerSelectPanel ServerSelectPanel;

    public GameObject CreateRoomBtn;
    public GameObject PersonMatchBtn;
    public GameObject BotEnterGameBtn;

    public GameObject cloneGuideIcon;

    public GameObject guideIconEffect;

    /// <summary>
    /// Single guide icon instance, created on the first CreateGuideIocn call and then moved under
    /// whichever parent is passed.
    /// </summary>
    private Transform saveGuideIcon;

    public UILabel ModeTitle;
    public UITexture bgTexture;

    public Material bgmtl;
    private const string _onlyNewFight = "1";
    private const string _unOnlyNewFight = "0";

    private string gameModeName = string.Empty;
    private const int MAX_MAP_COUNT = 8; //优化显示的地图的最大数量


    /// <summary>
    /// Sets the window id and title before InitWindowCoreData, which calls Init, so the whole mode
    /// and map UI is built during Awake.
    /// </summary>
    public override void InitWindowOnAwake()
    {
        this.windowID = HudType.winCreateRoom_v1;
        this.windowData.HudName = LanguageManager.GetText(LanguageKey.WINCREATEROOM_HUD_NAME);

        this.InitWindowCoreData();
        base.InitWindowOnAwake();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        this.preWindowID = HudType.WinMainMenu;
        this.windowData.showMode = CSUI.Core.UIWindowShowMode.HideOther;

        Init();
    }

    /// <summary>
    /// Hides the shared model while this window is open and resets the fast-join button background
    /// to white.
    /// </summary>
    public override void ShowWindow()
    {
        base.ShowWindow();
        UIModelManager.Instance.SetModelActive(false);
        btnFastJoin.transform.Find("Background").GetComponent<UISprite>().color = Color.white;
    }

    /// <summary>
    /// Clears both player lists in GameProData and broadcasts that the window opened. When
    /// GotoParams was set before opening, GoTo runs 0.2 seconds later through GotoModeMapId.
    /// </summary>
    void Start() {
        GameProData.Inst().playerDataList.Clear();
        GameProData.Inst().playerDataListByJudge.Clear();
        Broadcast.BroadcastMsg.Instance.Broadcast(MSG_HUD.OPEN_WINCREATEROOM.ToString());

        btnES.gameObject.SetActive(false);
        // The ES button's collider is set to 100 by 100 units.
        BoxCollider boxCollider = btnES.GetComponent<BoxCollider>();
        if (boxCollider != null) {
            boxCollider.size = new Vector3(100f, 100f, 0f);
        }
        if(CreateAndFastJoinManager.GotoParams!= null)
        {
            StartCoroutine(GotoModeMapId());
        }
    }

    protected override void BeforeDestroyWindow()
    {
        base.BeforeDestroyWindow();
        Broadcast.BroadcastMsg.Instance.Broadcast(MSG_HUD.CLOSE_WINCREATEROOM.ToString());
    }

    /// <summary>
    /// Index 1 holds the mode list id and index 2 the map id, both parsed in GoTo, which sets this
    /// back to null once used.
    /// </summary>
    public static string[] GotoParams;
    IEnumerator GotoModeMapId()
    {
        
            yield return new WaitForSeconds(0.2f);
        
        GoTo(GotoParams);
    }

    /// <summary>
    /// The mode list id is settled first, InitMapItem then builds the item pool, and only after
    /// that InitModeList registers ModeChangeCallBack, which fills items from that pool.
    /// </summary>
    public void Init()
    {
        SearchRoomPanel.Invoke_OnClose();
        SearchJudgePanel.Invoke_OnClose();
        int index = 0;
        //初始化模式列表广播
        if (PlayerPrefs.HasKey("FastJoinModel"))
        {
            ModeListId = PlayerPrefs.GetInt("FastJoinModel");
            UpdateBtnDisplay(ModeListId);
            index = ModeListId;
        }
        else
        {
            //没有值则保存模式信息
            ModeListId = 1001;
            PlayerPrefs.SetInt("FastJoinModel", ModeListId);
        }

        // index stays 0 when no saved key existed, so CurModeisOpen is asked about 0 in that case;
        // a closed or unknown mode falls back to 1001 and overwrites the saved value.
        if (!VirtualData.Inst.modelist.CurModeisOpen(index))
        {
            ModeListId = 1001;
            PlayerPrefs.SetInt("FastJoinModel", ModeListId);
        }
        guideIconEffect.SetActive(false);
        // While the guide runs, GameMode is forced to "Bot" and the guide icon is placed on the
        // bot button; otherwise the effect may be shown, depending on the player's level.
        if (GuideManager.Inst.IsGuideRuning())
        {
            GameMode = "Bot";
            index = ModeListId;
            CreateGuideIocn(BotEnterGameBtn.transform);
        }
        else if (GameProData.Inst().IsShowShowEffectByLevel())
        {
            guideIconEffect.SetActive(true);
        }


        InitMapItem();
        this.InitModeList();

        btnJudge.SetActive(false);

        UIEventListener.Get(btnFastJoin).onClick = this.OnBtnClick;
        UIEventListener.Get(btnCreatRoom).onClick = this.OnBtnClick;
        UIEventListener.Get(btnJudge).onClick = this.OnBtnClick;

        UIEventListener.Get(btnAdvancedGuide).onClick = this.OnBtnClick;

        UIEventListener.Get(mSwicthBtn).onClick = this.OnBtnClickSwicth;
        this.ServerSelectPanel.gameObject.SetActive(false);

        ServerSelectPanel.UpdataCurrPhotonServerUI();
        // Guide row 11 holds a comma-separated description. With exactly two parts the first
        // becomes the mode list id, so "1002,105" gives 1002; any other shape gives 1001.
        // ClickItemByGuide reads the second part as the map id.
        if (GuideManager.Inst.IsGuideRuning())
        {
               GuideConfig guideData = XmlsManager.Inst._guideXToData.GetGuideData(11);
               string[] mapidList = guideData.des.Split(',');
                 index = 1001;
               if(mapidList.Length==2)
               {
                   index = int.Parse(mapidList[0]);
               }
                ModeListId = index;
           
        }

        if (mWinRoomNoticePanel != null)
        {
            mWinRoomNoticePanel.CreateRoomonClick = OnCreateMap;
            mWinRoomNoticePanel.SearchRoomClick = Invoke_OpenSearchRoomPanel;
        }
        if (GuideManager.Inst.IsGuideRuning())
        {
            GuideManager.Inst.GuideMsgManager.InsterStep(1514);
            GuideManager.Inst.GuideMsgManager.InsterStep(1613);
            GuideManager.Inst.RunStepEnd();
        }
        if (GameProData.Inst().isRunGuidePartByFightCount == 0)
        {
            GuideManager.Inst.guidePartManager.OnMultiFightGuide();
        }

        // The next-time reply arrives as a broadcast under the key "14068"; OnDestroy releases the
        // same key. The request is sent only after the listener is attached, so the reply cannot
        // arrive unheard.
        btnES.onClick.Add(new EventDelegate(OnBtn_ES));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)14068).ToString(), OnReceiveESNextTime);
        GetNextESMatchTime();
    }

    /// <summary>
    /// Pressing T requests the next ES match time again.
    /// </summary>
    private void Update() {
        if(Input.GetKeyDown(KeyCode.T))
        {
            GetNextESMatchTime();
        }
    }

    /// <summary>
    /// The message is cast to MsgESNextTime; its leftTime, counted in seconds, starts the countdown
    /// in ShowESTip.
    /// </summary>
    private void OnReceiveESNextTime(MsgBase arg1) {
        MsgESNextTime msg = arg1 as MsgESNextTime;
        ShowESTip(msg.leftTime);

    }

    private void OnBtn_ES() {
        GameProData.Inst().DataManagerES.winStartType = EESMatchType.CM;
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinESports);
    }

    /// <summary>
    /// Drops the background texture reference before clearing cached materials and unloading unused
    /// assets, then removes the ES listener added in Init.
    /// </summary>
    void OnDestroy()
    {
        bgTexture.mainTexture = null;
        AssetCache.Inst.ClearByType(AssetType.MATERIAL);
        AssetLoader.Asset.UnloadUnusedAssets();
        AssetLoader.Asset.GC();
        Broadcast.BroadcastMsg.Instance.ReleaseListener(((ushort)14068).ToString());
    }
    
    /// <summary>
    /// 初始化模式列表--仅限加载一次 只有3个小gameobject
    /// </summary>
    void InitModeList()
    {
        ModeListManager.Init(ModeChangeCallBack, true);
    }

    /// <summary>
    /// 初始化地图items 列表--仅限加载一次
    ///  地图总数可能大于8张 先着手把地图按照某种标准分显示前8张 如果还要显示需要修改滚动
    /// </summary>
    void InitMapItem()
    {
        // Creates exactly MAX_MAP_COUNT items up front; longer lists later extend the pool in
        // CreateMapItemByData.
        _mapItemListPools = new List<ChangeMapItem>();
        for (int i = 0; i < MAX_MAP_COUNT; i++)
        {
            _mapItemListPools.Add(CreateMapItem());
        }
    }

    ChangeMapItem CreateMapItem()
    {
        // Each clone is parented under the grid with unit scale at the local origin; the grid lays
        // them out later in MapReposition.
        Transform trans = Object.Instantiate(cloneMapItem) as Transform;
        trans.parent = mapItemContain.transform;
        trans.localScale = new Vector3(1, 1, 1);
        trans.localPosition = new Vector3(0, 0, 0);
        return trans.GetComponent<ChangeMapItem>();
    }

    /// <summary>
    /// Shows pooled items that are in the current _mapItemList and hides the rest, so items left
    /// over from a longer previous list disappear.
    /// </summary>
    void SetMapItemsActive()
    {
        for (int i = 0; i < _mapItemListPools.Count; ++i)
        {
            if (_mapItemList.Contains(_mapItemListPools[i]))
                _mapItemListPools[i].gameObject.SetActive(true);
            else
                _mapItemListPools[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Routes on the clicked object's name, compared case-sensitively, so the scene object names
    /// must match these strings. Fast join and create room first require VerifyWponPackge to pass.
    /// </summary>
    void OnBtnClick(GameObject gameObj)
    {
        switch (gameObj.name)
        {
            case "btnFastJoin":
                {
                    if (GameProData.Inst().VerifyWponPackge() == false)
                        return;
                    this.OnFastMatching();
                }
                break;
            case "btnCreatRoom":
                {
                    if (GameProData.Inst().VerifyWponPackge() == false)
                        return;

                    this.OpenNoticePanel();
                }
                break;
            case "btnjudge":
                this.OnBtn_Judge();
                break;
            case "btnAdvancedGuide":
                OnAdvancedGuide();
                break;
            default:
                break;

        }
    }

    /// <summary>
    /// The mode id falls back to 0 when GameMode has no mode record. CurMapId is at least "0"
    /// because of its getter, and int.Parse needs it to be numeric.
    /// </summary>
    public void OnBtn_Judge()
    {
        int modId = 0;

        Modes temp = XmlsManager.Inst.modes.getDataByModeStr(CreateAndFastJoinManager.GameMode);
        if (temp != null)
        {
            modId = temp.id;
        }

        int mapId = int.Parse(CreateAndFastJoinManager.CurMapId);

        new NetSendJudgeFindModeMap(modId, mapId);
    }

    void OnAdvancedGuide()
    {
        GuideManager.Inst.guidePartManager.OnAdvancedGuideStar();
    }

    void OnBtnClickSwicth(GameObject go)
    {
        this.ServerSelectPanel.OpenPanel();
    }


    /// <summary>
    /// 左边模式选择回调 - 会直接联动同级模式相关的地图列表 同时显示
    /// 改变当前模式传进来的选项会改变-僵持模式 suppmode以及 id字段
    /// </summary>
    /// <param name="data"></param>
    public void ModeChangeCallBack(Modes data, Modelist modelist)
    {

        string modeStr = data.modeStr;
        gameModeName = data.modeMsg;
       
         // Only a mode list id known to VirtualData is saved. Otherwise the map list is not
         // rebuilt, and only the visibility of pooled items is refreshed from the existing list.
         if(   VirtualData.Inst.modelist.GetDataByID(modelist.listid)!=null)
         {
             PlayerPrefs.SetInt("FastJoinModel", modelist.listid);
         }
         else
         {
             SetMapItemsActive();
             return;
         }
        
        // International lists show the server switch button, hide create room by scaling it to
        // zero and send the current Photon channel; other lists send channel 0 and restore create
        // room to full size.
        if (modelist.international == 1)
        {
           
            mSwicthBtn.SetActive(true);
            btnCreatRoom.transform.localScale = Vector3.zero;
            ServerSelectPanel.UpdataCurrPhotonServerUI();
            new NetSendPhotonServerSet(NetReceivePhotonServer.mCurrPhotonChannel);
            btnJudge.transform.localPosition = new Vector3(-671.7f, 36f, 0f);
        }
        else
        {
            mSwicthBtn.SetActive(false);
            btnCreatRoom.transform.localScale = Vector3.one;
            new NetSendPhotonServerSet(0);
            btnJudge.transform.localPosition = new Vector3(-819f, 36f, 0f);
        }

        bool change = true;
        if (initRefresh)
        {
            change = true;
            initRefresh = false;
        }


        // GameMode is set before ShowMapListByMode, which reads it to pick the maps and the mode
        // record.
        GameMode = modeStr;
        ModeName = data.modeMsg;
        if (change)//是否执行刷新
        {
            UpdateBtnDisplay(modelist.listid);
            ShowMapListByMode();
        }

    }


    /// <summary>
    /// 快速匹配
    /// </summary>
    void OnFastMatching()
    {
        // Matching does not start while the match mode is locked or while isSendServerByRoom is
        // false.
        if (GameProData.Inst().LockSwapMatchMode)
        {
            return;
        }
        if(GameProData.Inst().isSendServerByRoom==false)
        {
            return;
        }

        // ModeName is refreshed from the selected room cell's mode before WinMatch starts a
        // person-mode match.
        Modes temp = XmlsManager.Inst.modes.getDataById(this.ModeListManager.curSelectRoomCell.Mode.id);
        if (temp != null)
        {
            ModeName = temp.modeMsg;
        }

        GameProData.Inst().FightMatchMode = FightMatchMode.PersonMode;
        WinMatch.Instance.StartMatch(false);
        
    }

    /// <summary>
    /// 创建房间-
    /// </summary>
    void OpenNoticePanel()
    {
        mWinRoomNoticePanel.Show(WinRoomNoticePanel.NoticeType.Room, ModeListManager.curSelectRoomCell.Mode.id);

    }

    void OpenJudgePanel()
    {
    }



    void OnCreateMap()
    {
        if(GameProData.Inst().isSendServerByRoom==false)
        {
            return;
        }
            if (CurMapId != string.Empty)
            {
                string tmpMode = string.Empty;
                // For "Spe" the stored sub-mode (_curSpeMode, default "Sn") is used as the mode
                // string.
                if (GameMode == "Spe")
                {
                    tmpMode = _curSpeMode;
                }
                else
                {
                    tmpMode = GameMode;
                }
                Modes tmpModeData = null;
                // A non-zero selected cell mode id takes precedence, and its record replaces
                // GameMode; otherwise the record is looked up by the mode string.
                if (this.ModeListManager.curSelectRoomCell.Mode.id != 0)//创建房间时 判断 mode是否和模式列表对应 
                {
                    tmpModeData = XmlsManager.Inst.modes.GetDataInModeListById(this.ModeListManager.curSelectRoomCell.Mode.id);
                    GameMode = tmpModeData.modeStr;
                }
                else
                {
                    tmpModeData = XmlsManager.Inst.modes.getDataByModeStr(tmpMode);
                }

                int weaponType = tmpModeData.weapons;
                int[] weaponTypes = new int[1];
                weaponTypes[0] = weaponType;
                // The player count is twice the mode's maxpeople; for example, maxpeople 5 sends
                // 10.
                _playerNum = 10;
                _playerNum = tmpModeData.maxpeople * 2; 

                // The map comes from CurMapIdByCreateRoomUI; when that id has no map record, 0 is
                // sent as the map id.
                XmlMap tmpMapData = XmlsManager.Inst.xmlMap.getDataById(CurMapIdByCreateRoomUI);

                // The weapon check runs before anything is sent. A failed VerifyWponPackge stops
                // creation, and the same dictionary yields the uavMaxLevel sent with the request.
                Dictionary<int, int[]> tempDictionary = GameProData.Inst().equipList.CheckWeaponCanEnterFight(0);
                if (!GameProData.Inst().VerifyWponPackge(tempDictionary))
                    return;

                int uavMaxLevel = UavTool.GetCurrentMaxUavFight(tempDictionary);

                if (tmpMapData != null)
                {
                    new NetSendCreateRoom(tmpMapData.id, tmpModeData.id, _playerNum, string.Empty, uavMaxLevel);
                }
                else
                {
                    new NetSendCreateRoom(0, tmpModeData.id, _playerNum, string.Empty, uavMaxLevel);

                }
            }

    }

    bool CheckEffectiveness()
    {
        bool isOk = true;
        string errStr = string.Empty;
        if (GameMode != null && GameMode != string.Empty)
        {
            errStr = "GameMode Select is Error";
            return false;
        }
        if (CurMapId != null && CurMapId != string.Empty)
        {
            errStr = "CurMapName is Error";
            return false;
        }

        return isOk;
    }

    /// <summary>
    /// 点击后改变地图模型index
    /// </summary>    
    public void OnClickByMapItem(ChangeMapItem changeMapItem)
    {
        // Items are matched by Data.id, so every item with the clicked item's id is toggled on and
        // all others are toggled off.
        for (int i = 0; i < this._mapItemList.Count; i++)
        {
            if (this._mapItemList[i].Data.id == changeMapItem.Data.id)
            {
                _mapItemList[i].toggle.value = true;
                _mapItemList[i].ChangeColor(true);
                string MinimapName = string.Empty;
                string maxName = string.Empty;
                if( changeMapItem != null)
                {
                    // A null maxmapname marks the random entry, which uses the random background
                    // and the localized room-map name; other maps use their own large picture name
                    // and msg.
                    MinimapName = changeMapItem.Data.maxmapname ==  null?  "pic_max_randonmap" : changeMapItem.Data.maxmapname;
                    maxName = changeMapItem.Data.maxmapname == null ?  LanguageManager.GetText("FIGHT_LABEL_ROOMMAPNAME") :  changeMapItem.Mapdata.msg;
                }
                if(battlehall_tx!= null)
                    battlehall_tx.SetActive(MinimapName == "pic_max_randonmap"?true:false);
                 
                // The title reads mode name, a dash, then map name; mode "A" with map "B" gives
                // "A-B".
                ModeTitle.text = string.Format(gameModeName + "-" + maxName);

                // The background fades to alpha 0.7 over 0.1 s, then back to 1 over 0.7 s.
                bgTexture.mainTexture = (Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, MinimapName);
                TweenAlpha tweenAlpha = TweenAlpha.Begin(bgTexture.gameObject, 0.1f, 0.7f);
                tweenAlpha.SetOnFinished(new EventDelegate.Callback(() => {
                    TweenAlpha.Begin(bgTexture.gameObject, 0.7f, 1f);
                })
                );
                
                // The selected id is read from the item's object name, which CreateMapItemByData
                // sets to the map id ("0" for the random entry).
                CreateAndFastJoinManager.CurMapId = _mapItemList[i].gameObject.name;
                CreateAndFastJoinManager.CurMapIdByCreateRoomUI = _mapItemList[i].gameObject.name;
            }
            else
            {

                _mapItemList[i].toggle.value = false;
                _mapItemList[i].ChangeColor(false);
            }

        }
    }

    #region 地图
    /// <summary>
    /// 根据当前模式中各个模式类型下的模式列表切换地图，现在改为全部为玩法分类的地图列表
    /// </summary>
    void ShowMapListByMode()
    {
        string tmpMode = string.Empty;

        tmpMode = GameMode;

        // The grid stays hidden while items are reassigned and is shown again in MapReposition 0.1
        // s later.
        mapItemContain.gameObject.SetActive(false);
        int tIndex = 0;
        // A new list replaces the old one; previously used items stay in the pool, and
        // SetMapItemsActive hides those not reused.
        _mapItemList = new List<ChangeMapItem>();
        // Every mode except "Pve" gets the random entry at index 0.
        if (!tmpMode.Equals("Pve"))
        {
            CreateMapItemByData(null, tIndex++, 0);

        }
        _mapList = XmlsManager.Inst.xmlMap.GetMapListByMode(tmpMode);

        // The mode record is found by both the display name from the last callback and the mode
        // string. The loop reads modeMap and maplable side by side, so maplable needs at least as
        // many entries as modeMap.
        Modes temp = XmlsManager.Inst.modes.getDataByModeMsgAndMode(gameModeName, tmpMode);



        int[] maps = temp.modeMap;
        int[] mapLands = temp.maplable;
        for (int i = 0; i < maps.Length; ++i)
        {
            // Zero ids and ids with no map record are skipped without taking a pool slot, so
            // tIndex counts only shown items. For example, modeMap {101,0,102} outside Pve gives
            // the random entry at 0, then 101 at 1 and 102 at 2, with logos from maplable[0] and
            // maplable[2].
            if (maps[i] != 0)

            {
                XmlMap map = XmlsManager.Inst.xmlMap.getDataById(maps[i].ToString());
                if (map != null)
                {
                    CreateMapItemByData(map, tIndex, mapLands[i]);
                    ++tIndex;
                }
            }
        }
       
        // The default selection runs before visibility is updated and before the grid is
        // repositioned.
        ClickDefaultItem(temp);

        //更新地图
        SetMapItemsActive();
        mapItemScrollView.ResetPosition();

        base.Invoke("MapReposition", 0.1f);//对于粒子自适应非常esay
    }

    /// <summary>
    /// ParticleScaler is turned on only when more than four map items are listed.
    /// </summary>
    void MapReposition()
    {
        mapItemContain.repositionNow = true;
        mapItemContain.gameObject.SetActive(true);
        if (ParticleScaler != null)
        {
            ParticleScaler.SetActive(_mapItemList.Count > 4 ? true : false);
        }
    }

    /// <summary>
    /// Only one item is added before indexing, so index may pass the pool size by at most one;
    /// callers pass consecutive indexes starting at 0.
    /// </summary>
    public bool CreateMapItemByData(XmlMap data, int index,int logoState = 0)
    {
        ChangeMapItem item = null;
        int poolsCount = _mapItemListPools.Count;
        string mapId = string.Empty;
        if (index < poolsCount)
        {
            item = _mapItemListPools[index];
        }
        else
        {
            _mapItemListPools.Add(CreateMapItem());
            item = _mapItemListPools[index];
        }

        // The item enters the visible list before it is filled; the method returns false only when
        // the pool slot holds no ChangeMapItem.
        _mapItemList.Add(item);

        if (item == null)
        {
            return false;
        }

        if (item != null)
        {
            item.InitItem(data, this, logoState);
            mapId = data == null ? "0" : data.id.ToString();
            // Renaming to the map id replaces the name InitItem set; OnClickByMapItem,
            // ClickDefaultItem and GoTo find items by this name.
            item.transform.name = mapId;
        }
        return true;
    }

    public void ClickDefaultItem(Modes mode)
    {
        foreach (ChangeMapItem item in _mapItemList)
        {
           

            // During the guide, an item whose name equals the guide description is chosen. Either
            // branch clicks and breaks, and outside the guide the first item in the list, the
            // random entry when present, is clicked.
            if (GuideManager.Inst.IsGuideRuning() && GuideManager.Inst.guideData != null &&  GuideManager.Inst.guideData.des == item.name)//指定地图
            {
                OnClickByMapItem(item);
                break;
            }
            else
            {
                if (item.Data.id == 0 || item != null)
                {
                    OnClickByMapItem(item);
                    break;
                }
            }
        }

    }


    public void ClickItemByGuide()
    {
        if (GuideManager.Inst.IsGuideRuning())
        {
            // The second part of guide row 11's description is the map id, defaulting to "105"
            // when the description lacks exactly two parts; the item with that id is clicked.
            GuideConfig guideData = XmlsManager.Inst._guideXToData.GetGuideData(11);
            string[] mapidList = guideData.des.Split(',');
            string mapid = "105";
            if (mapidList.Length == 2)
            {
                mapid = mapidList[1];
            }
            foreach (ChangeMapItem item in _mapItemList)
            {
                if (item != null)
                {
                    if (item.Data.id.ToString() == mapid)
                    {
                        OnClickByMapItem(item);
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 赋值用于进程前的显示显示
    /// </summary>
    /// <param name="data"></param>
    public void SetMapData(XmlMap data)
    {
        this._mapdata = data;
    }

    public void Invoke_OpenSearchRoomPanel()
    {
        SearchRoomPanel.OpenPanel<int>(LanguageManager.GetText("INPUTERRORROOMID"), SearchCallback);
    }

    public void Invoke_OpenJudgeSearchPanel() {
        SearchJudgePanel.OpenPanel();
    }

    public void SearchCallback(int roomId)
    {
       
        // Uses the same weapon check and uavMaxLevel as OnCreateMap, then joins the room id typed
        // in the search panel, passing an empty string as the second argument.
        Dictionary<int, int[]> tempDictionary = GameProData.Inst().equipList.CheckWeaponCanEnterFight(0);
        if (!GameProData.Inst().VerifyWponPackge(tempDictionary))
            return;

        int uavMaxLevel = UavTool.GetCurrentMaxUavFight(tempDictionary);
        
        new NetSendJoinRoom(roomId, string.Empty, uavMaxLevel);
    }

    void ShowMsg(string info)
    {
        TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { info }, null, null);
    }
    #endregion
    /// <summary>
    /// 根据传过来的模式id更新 启动button 的显示
    /// </summary>
    /// <param name="modelistId"></param>
    public void UpdateBtnDisplay(int modelistId)
    {
        Modes temp =null;
        Modelist curmodelist = VirtualData.Inst.modelist.GetDataByID(modelistId);
        // Unknown list ids leave the buttons unchanged. Bot and Pve modes show only the bot enter
        // button; other modes show person match and create room.
        if (curmodelist != null)
        {
            temp = XmlsManager.Inst.modes.getDataById(curmodelist.id.ToString());
            if (temp.modeStr == "Bot" || temp.modeStr.Equals("Pve"))
            {
                BotEnterGameBtn.gameObject.SetActive(true);
                PersonMatchBtn.gameObject.SetActive(false);
                CreateRoomBtn.gameObject.SetActive(false);
            }
            else
            {
                BotEnterGameBtn.gameObject.SetActive(false);
                PersonMatchBtn.gameObject.SetActive(true);
                CreateRoomBtn.gameObject.SetActive(true);
            }
        }
    }
    void ShowESTip(int leftTime) {
        GameObject timeObj = GTool.GetGameObjectInChildByPathSimple(btnES.gameObject, "TipNext");
        UILabel lableTime = GTool.GetComponentInChildByPath<UILabel>(timeObj, "TxtTime");
        // Zero or negative times leave the label as it is.
        if (leftTime > 0) {
            StopCoroutine("CoTimerESTip");
            StartCoroutine(CoTimerESTip(lableTime, leftTime));
        }
    }

    /// <summary>
    /// Writes the time every second, in bold except in Vietnamese, then counts down; once 0 has
    /// been shown it requests the next match time and stops. With leftTime 2 it shows 2, 1 and 0,
    /// then sends the request.
    /// </summary>
    IEnumerator CoTimerESTip(UILabel txtTimer, int leftTime) {
        while (true) {
            if(txtTimer == null) {
                break;
            }
            if(LanguageManager.CurrentLanguage == Language.viVn) {
                txtTimer.text = GTool.FormatTime(leftTime, true);
            } else {
                txtTimer.text = "[b]" + GTool.FormatTime(leftTime, true) + "[-]";
            }
            yield return new WaitForSeconds(1f);
            leftTime--;
            if(leftTime < 0) {
                GetNextESMatchTime();
                break;
            }
        }
    }

    void GetNextESMatchTime() {
        new NetSendESNextMatchTime();
    }

    public void Invoke_EnterModeBtn()
    {
        Debug.Log("Invoke_EnterModeBtn >> " + ESportManager.CheckStartTip());
        // Returns without entering when ESportManager.CheckStartTip reports true.
        if (ESportManager.CheckStartTip()) {
            return;
        }
        if (GameMode.Equals("Bot"))
        {
            // With no map chosen in Bot mode, a random entry of the mode's modeMap becomes the
            // current map. The integer Random.Range excludes its upper bound, so any index from 0
            // to Length-1 can be picked.
            if (CreateAndFastJoinManager.CurMapId.Equals("0") || CreateAndFastJoinManager.CurMapId.Equals(string.Empty))
            {
                Modes temp = XmlsManager.Inst.modes.getDataByModeStr(GameMode);
                var modes = temp.modeMap;
                if (modes != null && modes.Length > 0)
                {
                    int controll = Random.Range(0, modes.Length);
                    CreateAndFastJoinManager.CurMapId = modes[controll].ToString();
                    CreateAndFastJoinManager.CurMapIdByCreateRoomUI = modes[controll].ToString();
                }
            }
        }
        // Only these map ids start a game from here: the mode id is stored in PveMissionManager
        // first, then the lobby object's ConnectMenu starts the map.
        if (CreateAndFastJoinManager.CurMapId == "201" || CreateAndFastJoinManager.CurMapId == "202" || CreateAndFastJoinManager.CurMapId == "203" || CreateAndFastJoinManager.CurMapId == "204"||CreateAndFastJoinManager.CurMapId=="205")
        {
            Modes temp = XmlsManager.Inst.modes.getDataByModeStr(GameMode);
            PveMissionManager.CurModeId = temp.id;
            GameObject.Find("__Lobby").GetComponent<ConnectMenu>().Invoke_StarPveMap(int.Parse(CreateAndFastJoinManager.CurMapId));

        }
    }

    


    /// <summary>
    /// Reuses one icon, which is created once and reactivated on later calls, then reparented at
    /// unit scale on the local origin. It is added to guideIconList on every call, so the list can
    /// hold it more than once.
    /// </summary>
    public void CreateGuideIocn(Transform tran)
    {
        Transform parent = tran;
        if(parent != null)
        {
            if (saveGuideIcon == null)
            {
                saveGuideIcon = Object.Instantiate(cloneGuideIcon.transform) as Transform;
                saveGuideIcon.gameObject.SetActive(true);
            }
            else
            {
                saveGuideIcon.gameObject.SetActive(true);
            }
            saveGuideIcon.parent = parent;
            saveGuideIcon.localScale = new Vector3(1, 1, 1);
            saveGuideIcon.localPosition = new Vector3(0, 0, 0);
            GameProData.Inst().guideIconList.Add(saveGuideIcon);
        }
    }

    public void GoTo(string[] paramss)
    {
        int mode= 1001;
        int index = 0;
        // A missing or unparsable mode ends as 1001, because TryParse writes 0 on failure and 0 is
        // then replaced; the map id defaults to 0, the random entry. For example,
        // {"x","1002","105"} selects list 1002 and then clicks the item named "105" in
        // _mapItemList.
        if (paramss.Length >= 2)
        {
            int.TryParse(paramss[1], out mode);
        }
        if (paramss.Length >= 3)
        {
            int.TryParse(paramss[2], out index);
        }

        if (mode == 0)
        {
            mode = 1001;//默认标准模式
        }
        ModeListManager.GoTo(mode);
        foreach (ChangeMapItem item in _mapItemList)
        {
            if (index.ToString() == item.name)
            {
                item.gameObject.SetActive(true);
                OnClickByMapItem(item);
                break ;
            }
        }
        // Cleared so that a later opening of the window does not repeat the jump.
        CreateAndFastJoinManager.GotoParams = null;
    }

    public void fightBefore()
    {
        HudType hudid = HudType.FightBefore;
        // Opens the FightBefore window and passes this window's id along.
        UIManager.GetInstance().ShowWindow(hudid, this.GetID);
    }
    void ChangeMap()
    {
    }

    private bool initRefresh = true;
}
