/*
 * Holds the client's shared game state in one lazily created instance: server endpoints, room and
 * player lists, fight counters, guide progress, and managers for mail, friends, tasks, raids, shop
 * and chat. Other code reaches it through Inst(), which creates the object on first use with
 * double-checked locking, and ReplaceGameProData can swap in a different object. Clear() installs
 * new managers and empties the player lists. Fields it does not touch, such as ServiceMails,
 * bestFallDic, newGetItemList and the Photon endpoints, keep their values. SetRoomList rebuilds
 * the room list from Photon RoomInfo entries and swaps it in whole. Small helpers cover
 * diamond-shortage tips, new-item flags, cached best-drop lists and an empty weapon-package check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NewChat.part;

public class GameProData
{
    /// <summary>
    /// Weapon groups and slots per group: the gun-group slots 0..48 come before the vest (49) and helmet (50).
    /// </summary>
    public const int kMaximumWeaponStesCount = 7;
    public const int kMaximumWeaponClickIndex = 7;
    //是否禁止在平台发送信息 0:禁止 1:开启
    public int mChatProhibitState = 0;
    //是否开启踢人功能 2:开启 3:禁止
    public int mKickPlayerState;
    public int itemIdToUse = 0;
    public delegate void MailUpdated();
    /// <summary>
    /// A callback slot that subscribers assign and other code invokes; nothing in this class calls
    /// any of the delegate fields declared here.
    /// </summary>
    public MailUpdated OnMailUpdated;
    public delegate void GetGoodstReceive(int goodsId, int goodsNum, int state);
    public GetGoodstReceive OnGetGoodstReceive;
    public delegate void ReplaceFit();
    public ReplaceFit onItemReplace;
    /// <summary>
    /// The parameterless RemoveOne signature is reused by onRemoveOneItem, onGetGameRewardList,
    /// onGetPVERewardList and onUpdateInviteMsg.
    /// </summary>
    public delegate void RemoveOne();
    public RemoveOne onRemoveOneItem;
    public RemoveOne onGetGameRewardList;
    public delegate void GetGameRewardList();
    public delegate void ItemGainUpdate();
    public delegate void CustomSetFightReady();
    public CustomSetFightReady onCustomSetFightReady;
    public PveRewardData pveRewardData = null;
    public RemoveOne onGetPVERewardList;
    public delegate void BuyItemUpdate(int itemId);
    public BuyItemUpdate	OnBuyItemUpdate;
    public int freeRefreshCount = 0;
    public int freeRefreshCoolTimer = 0;
    public int gvgInternationOnOff;
    public delegate void GetMydravivoGoodsReceive();
    public GetMydravivoGoodsReceive OnUpdateMydravivoShopList;
    public delegate void ExchangeSucceed();
    public ExchangeSucceed OnExchangeSucceed;

    public bool isSingle = false;
    /// <summary>
    /// This is the backing store for the FightMatchMode property. Writes through that property are
    /// dropped while LockSwapMatchMode is true.
    /// </summary>
    private FightMatchMode _fightMatchMode = FightMatchMode.GroupMode;

    public delegate void OnClickSupply(bool isoff, int playerId);
    public OnClickSupply onClickSupply;

    public int CurStandaloneRoomid;
    public int CurStandaloneModelId;

    /// <summary>
    /// These are the backing fields for PhotonServerIp and PhotonServerPort. They are kept apart
    /// from PhotonServerIpNormal and PhotonServerPortNormal, and Clear() resets none of them.
    /// </summary>
    private string _photonServerIp;
    private int _photonServerPort;

    public Dictionary<int, PhotonServerInfo> mPhotonInfos = new Dictionary<int, PhotonServerInfo>();
    public string PhotonServerIpNormal;
    public int PhotonServerPortNormal;
    public string chatServerIp;
    public int chatServerPort;
    public Dictionary<int, VersionInfo> VersionInfos = new Dictionary<int, VersionInfo>();
    /// <summary>
    /// SetRoomList replaces this reference with a newly built list rather than editing it in place,
    /// so a reference held elsewhere keeps pointing at the old rooms.
    /// </summary>
    public DataRoomList roomList = new DataRoomList();
    public List<RewardPropData> rewardPropDatalist=null;
    public DataEquipList equipList = new DataEquipList();
    public DataStorehouseList storehouseList = new DataStorehouseList();
    /// <summary>
    /// IsShowShowEffectByLevel reads player.me.level from this manager, and Clear() replaces the
    /// whole manager.
    /// </summary>
    public PlayerDataManager player = new PlayerDataManager();
	public WeaponItem weaponItem;
    public DateTime MonthSaveTime;
    public DataNewEquipList allHasGuns = new DataNewEquipList();
    public DataDebrisList allHasDebris = new DataDebrisList();
    public List<DataProp> allHasProps = new List<DataProp>();
    public ServerData ServerData = new ServerData();
    public List<MarqueeServer> mMarqueeServerList = new List<MarqueeServer>();
    public List<MarqueeServer> mMarqueeSystemList = new List<MarqueeServer>();
    public List<MarqueeServer> mMarqueeBattleList = new List<MarqueeServer>();
    public List<RanageData> getRanageDataList = new List<RanageData>();
    public List<RanageResult> ranageResultList = new List<RanageResult>();
    public Dictionary<int, Announcement> AnnouceList = new Dictionary<int, Announcement>();
    public DataLuckyGuyManager luckyGuy = new DataLuckyGuyManager();
    public Dictionary<int, DataShop> HaveBuyList = new Dictionary<int, DataShop>();
    public DataActivityManager ActivityData = new DataActivityManager();
    public DataQualifyingManager qualifyingData = new DataQualifyingManager();
 
    /// <summary>
    /// Maps an id to its best-drop list. SetBestFallData and GetBestFallList maintain it, and
    /// Clear() leaves it intact.
    /// </summary>
    public Dictionary<int, List<BestFallClass>> bestFallDic = new Dictionary<int, List<BestFallClass>>();
	public DataRechargeList rechargeList = new DataRechargeList();
    public ItemListDataManager ItemsDataManager = new ItemListDataManager();
    public ServerDataList ServerList = new ServerDataList();
    public CustomLoginDataList LoginList = new CustomLoginDataList();
    /// <summary>
    /// This field is private and is reached through DataManagerES, which recreates it if it is
    /// null. Clear() does not reset it.
    /// </summary>
    private DataManagerESport dataManagerES = new DataManagerESport();

    public FriendManager mFriendManager = new FriendManager();
    public DataFriendMamager FriendListManager = new DataFriendMamager();
    public DataFriendChatManager FriendChatListManager = new DataFriendChatManager();
    public DataFriendApplyManager FriendApplyListManager = new DataFriendApplyManager();
    //MAIL
    public DataMailList Mails = new DataMailList();
    public DataMailServiceList ServiceMails = new DataMailServiceList();
    public DataUpSysMsgManager upSysMsgManager = new DataUpSysMsgManager();

    public DataPvePlotManager pvePlotManager = new DataPvePlotManager();

    public DataTaskManager taskManager = new DataTaskManager();
    public FightData.DataFightItemGain fightItemGain = new FightData.DataFightItemGain();

    public List<MydravivoDataByServer> mydravivoDataList = new List<MydravivoDataByServer>();
    public DataChatMessageManager _chatManager = new DataChatMessageManager();

    public bool isUserPhoton = false;
    public RoomData inviteData = null;
    public ChannelData curSelectChannel = null;
    public int curSelectChannelId = 0;
    public RoomData curSelectRoom = null;
    public DataRoom selectDataRoom = null;

    public bool isUpdateRoom = false;

    public int playerIdRaidHome = 0;

    public DataManagerBKO bkoDataManager = null;
    public MsgGVGTeamInfo mGvGTeamInfo = null;

	public int RaidSoloCount = 0;
	public int RaidTeamCount = 0;
    public int SelectRaidType;
	public int SelectRaid;
    private bool reachS;

    public bool isBackToWaitRoom = true;	//是否允许在game 创建和快速加入

    public bool isUpdataRoomInfo = false;//在自定义的等待房间点击准备以后不让其他消息在刷新等待房间列表
    public int countDownValue = 0;

    public EJoyType FightSettingJoyType = EJoyType.Normal;

    public RoomData enterFifhtByRoomData = null;  //每次进入战斗都把进去的房间数据进行记录

    public List<string> searchList;

    public List<int> modelListByQuickJoin = null;

    public ERoomType roomType;

    public RemoveOne onUpdateInviteMsg;

    public string gameMode;
    public string LastGameMode;
    public bool IsEnterGvGBattle = false;

    public bool IsEnterGvGFight = false;
    public bool isShowDebugLog = false;

    public bool isPveInitEnd = false;


    public int guideStep = 1;
    public GuideStepData gameStepData = new GuideStepData();
    public List<Transform> guideIconList = new List<Transform>();
    public bool isCurGunClick = true;
    public List<string> openWinNameList = new List<string>();
    public List<string> openWinTitleList = new List<string>();

	/// <summary>
	/// VIP数据
	/// </summary>
    public VipDataManager vipData = new VipDataManager();


    public SlotMachineInfo slotMachineInfo = new SlotMachineInfo();

    public bool isReceiveFightCount = false;
    public int victoryFightCount = 0;
    public int allFightCount = 0;
    public int killCount = 0;
    public int deathCount = 0;

    public List<RoomData> inviteDataList = new List<RoomData>();
    public List<ChannelData> channelListData = new List<ChannelData>();//频道内服务器列表
    public List<RoomData> roomDataList = new List<RoomData>();

    public List<PlayerData> playerDataList = new List<PlayerData>();
    public List<PlayerData> robotDataList = new List<PlayerData>();
    public List<PlayerData> playerDataListByJudge = new List<PlayerData>();//临听内房间玩家数据
    public List<PlayerData> playerDataRaidList = new List<PlayerData>();

    public DataManagerRaid raidDataManager = new DataManagerRaid();

    public Dictionary<int, RaidPassInfo> passRaidDict = new Dictionary<int, RaidPassInfo>();//副本通过信息

    public bool FirstOpen = true;//第一次打开游戏

    /// <summary>
    /// Clear() sets changePlayerData to null, not to a new PlayerData, so code reading it after a
    /// Clear must handle null.
    /// </summary>
    public PlayerData addPlayerData = new PlayerData();
    public PlayerData delPlayerData = new PlayerData();
    public PlayerData changePlayerData = new PlayerData();
    public Transform advancedGuidePoint = null;//副本准备场景中广播喇叭高级指引

	public int rewardGoldAdd;
    public int rewardExpAdd;
    public int rewardDimgAdd;
	public int rewardHonorAdd;
    public int rewardPointAdd;

    public int webBtnShow;

    public int AceUserId;
    public int FightResultRewNum;

    public bool CreateRoomFlag;
    public bool isRaidWaitPlayer;
    public bool isGvGWaitPlayer;


    public int questionResult;
    public int getRewardResult;
    public int getMarketByDiamondResult;
    public int getMarketByRmbResult;

    public int questionNextRefreshTime;
    public int marketNextRefreshTime;
    public bool isShowRedIconByVideo = false;
    public bool LockSwapMatchMode = false;

    public ChatData addChatData = new ChatData();
    public string startGameError = string.Empty;
    public bool isSendMsgByRoom = true;

    public string joinModeList = "all";
    public string fightMapName = string.Empty;

    public byte isReady = 1;

    public byte isFightting = 1;

    public string teamName = "0";
    public bool isFastJoinSetting = true;
    public bool isSendServerByRoom = true;

    public string curFinishTaskId = "0";

    public int errorID = 0;

    public int GvGOpenLevel = 30;

    public int isRunGuidePartByFightCount = -1;

    public bool isShowUAVAdvanced = true;

    /// <summary>
    /// Four slots that start at zero.
    /// </summary>
    public int[] advertiseThing = new int[4];

    public bool isFirstEnterGame = false;//设置第一次进入游戏

    public QuestionServerData questionServerData = new QuestionServerData();

    public List<int> selectList = new List<int>();

    public List<MarketData> marketList = new List<MarketData>();
    public MarketServerData marketServerData = new MarketServerData();

    public bool isCurBossOpen = true;
    public int lastSyntheticId = 0;

    /// <summary>
    /// Maps an item id to a "newly obtained" flag. RemoveIdByItemList sets a flag to false but
    /// keeps the key.
    /// </summary>
    public Dictionary<int, bool> newGetItemList = new Dictionary<int, bool>();

    public bool isInRoom = false;
    public ChatManager chatManager = new ChatManager();
    public ChatType chatType = ChatType.None;

    #region Singleton

    /// <summary>
    /// The constructor is private, so instances come only from Inst() or from an object handed to
    /// ReplaceGameProData.
    /// </summary>
    private GameProData()
    {
    }

    /// <summary>
    /// The field is volatile so that the unlocked first check in Inst() sees either null or a fully
    /// constructed object.
    /// </summary>
    private static volatile GameProData _instance = null;
    private static readonly object lockHelper = new object();

    #endregion

    #region PhotonServer
    public string PhotonServerIp
    {
        get
        {

            return _photonServerIp;
        }
        set
        {
            _photonServerIp = value;
        }
    }

    public int PhotonServerPort
    {
        get
        {

            return _photonServerPort;
        }
        set
        {
            _photonServerPort = value;
        }
    }
    #endregion

    #region Property

    #region 扫荡相关
    /// <summary>
    /// 免费扫荡次数
    /// </summary>
    public int RaidFreeCount
    {
        get
        {
            // The count is recomputed on every read from the current VIP data. For example, a
            // vipsweep of 3 gives 9 + 3 = 12 free raids.
            return 9 + ProxyVip.Instance.CurVipPData.vipsweep;
        }
    }
    #endregion


    public bool ReachS
    {
        get { return reachS; }
        set { reachS = value; }
    }

    /// <summary>
    /// GamePro Data.
    /// </summary>
    /// <returns></returns>
    public static GameProData Inst()
    {
        // The first check skips the lock once the instance exists. The second check, inside the
        // lock, stops two threads that both passed the first check from each creating an instance.
        if (_instance == null)
        {
            lock (lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new GameProData();
                }
            }
        }
        return _instance;
    }


    public static void ReplaceGameProData(GameProData vProdata)
    {
        // The swap happens without the lock. Passing null makes the next Inst() call build a fresh
        // instance.
        _instance = vProdata;

    }

    #endregion

    #region Function

	/// <summary>
	/// Most containers are replaced with new objects instead of being emptied. Any reference taken
	/// earlier, for example to Mails or taskManager, keeps the old data and does not follow the
	/// reset.
	/// </summary>
	public void Clear()
	{
        
        this.gameStepData = new GuideStepData();
        this.VersionInfos = new Dictionary<int, VersionInfo>();
        this.roomList = new DataRoomList();
        this.selectDataRoom = null;
        this.equipList = new DataEquipList();
        this.storehouseList = new DataStorehouseList();
        this.player = new PlayerDataManager();
        this.allHasGuns = new DataNewEquipList();
        this.allHasDebris = new DataDebrisList();
        this.allHasProps = new List<DataProp>();
        this.ServerData = new ServerData();

        this.AnnouceList = new Dictionary<int, Announcement>();
        this.luckyGuy = new DataLuckyGuyManager();
        this.HaveBuyList = new Dictionary<int, DataShop>();
        this.ActivityData = new DataActivityManager();
        this.qualifyingData = new DataQualifyingManager();
        this.rechargeList = new DataRechargeList();
        this.ItemsDataManager = new ItemListDataManager();
        this.ServerList = new ServerDataList();
        this.LoginList = new CustomLoginDataList();
        this.mFriendManager = new FriendManager();
        this.FriendListManager = new DataFriendMamager();
        this.FriendChatListManager = new DataFriendChatManager();
        this.FriendApplyListManager = new DataFriendApplyManager();
        this.Mails = new DataMailList();
        this.upSysMsgManager = new DataUpSysMsgManager();
        this.pvePlotManager = new DataPvePlotManager();
        this.taskManager = new DataTaskManager();
        this.fightItemGain = new FightData.DataFightItemGain();
        this.mydravivoDataList = new List<MydravivoDataByServer>();
       
      
            _chatManager = new DataChatMessageManager();
        this.rewardPropDatalist = null;
        this.openWinNameList = new List<string>();
        this.openWinTitleList = new List<string>();
        this.chatManager = new ChatManager();
        this.raidDataManager = new DataManagerRaid();
        this.curSelectRoom = null;

        // Unlike most of the containers above, these three lists are emptied in place, so existing
        // references see them become empty. playerDataRaidList is not touched.
        this.playerDataList.Clear();
        this.playerDataListByJudge.Clear();
        this.robotDataList.Clear();

        FightMatchMode = FightMatchMode.GroupMode;
        LockSwapMatchMode = false;

        this.changePlayerData = null;

        // This also resets the room check flag on the separate GameRunningData singleton.
        GameRunningData.Instance.RoomCheck = false;
        this.IsMatching = false;
        this.isFirstEnterGame = false;
        
    }

    public void SetRoomList(RoomInfo[] infos)
    {
        // A null or empty array returns early and leaves the previous roomList in place.
        if (null == infos || infos.Length == 0)
        {
            return;
        }
        // Rooms are collected into a separate list and assigned only after the loop, so roomList
        // never holds a half-filled list.
        DataRoomList newRoomList = new DataRoomList();

        string mapName = string.Empty;
        string modeName = string.Empty;
        string name = string.Empty;
        DataRoom r = null;
        int roomIndex = 0;
        string password = string.Empty;
        int roomstate = 0;
        bool isPVP = false;
        for (int i = 0; i < infos.Length; i++)
        {
            RoomInfo info = infos[i];
            // Null entries are skipped, but i still advances, so the one-based ids given to later
            // rooms leave gaps.
            if (null == info)
            {
                continue;
            }
            #region 获取房间信息
            mapName = (string)info.customProperties[NormalConstRoom.MapName];
            r = new DataRoom();
            // The mode comes from PhotonTool.lastRoomData, not from info, so it is the same for
            // every entry. When it is "Guide", every room is skipped and an empty list gets
            // installed.
            modeName = PhotonTool.lastRoomData.gameMode;
            if (modeName == "Guide")
            {
                continue;
            }
            mapName = (string)info.customProperties[NormalConstRoom.MapName];
            password = (string)info.customProperties[NormalConstRoom.Password];
            // The unboxing casts for IsPvp and RoomState need those keys present with bool and int
            // values. IsGoingFinish is optional and is checked with ContainsKey before it is read.
            isPVP= (bool)info.customProperties[NormalConstRoom.IsPvp];
            // i + 1 passes the room's one-based position in infos and i its zero-based position.
            // roomIndex and name keep their initial values for every room.
            r.initRoomInfo(i + 1, roomIndex, info.name, name, modeName, info.maxPlayers, password, i, mapName,isPVP);
            #endregion

            roomstate = (int)info.customProperties[NormalConstRoom.RoomState];
            r.updateRoomInfo(info.playerCount, roomstate);
            if (info.customProperties.ContainsKey(NormalConstRoom.IsGoingFinish))
            {
                r.SetRoomIsFinsh((bool)info.customProperties[NormalConstRoom.IsGoingFinish]);
            }

            newRoomList.addItem(r);
        }

        roomList = newRoomList;
        // The flag is set after the swap, so it lands on the list that readers now get from
        // roomList.
        roomList.RoomUpdate = true;
    }

    /// <summary>
    /// 开始匹配时开启IsMatching,比赛结束后关闭IsMatching,使用ServerState消息作为网络同步
    /// </summary>
    bool _isMatching = false;
    /// <summary>
    /// This is a plain wrapper with no side effects. Clear() sets it back to false.
    /// </summary>
    public bool IsMatching
    {
        get { return _isMatching; }
        set{
            _isMatching = value;
        }
    }

    public static void LogUid(int uid)
    {
        Debug.LogError("uid---------------" + uid);
    }

   /// <summary>
   /// 匹配模式
   /// </summary>
    public FightMatchMode FightMatchMode
    {
        get { return _fightMatchMode; }
        set { 
            // The assignment is silently ignored while the lock is on; no exception or log is
            // raised.
            if(LockSwapMatchMode) return;
            _fightMatchMode = value; 
        }
    }


    public DataManagerESport DataManagerES
    {
        get 
        {
            // The manager is created lazily, so a null field is rebuilt on the next read instead
            // of being returned.
            if(dataManagerES == null)
            {
                dataManagerES = new DataManagerESport();
            }
            return dataManagerES; 
        }
    }

    /// <summary>
    /// //pve主界面是否显示effect
    /// </summary>
    /// <returns></returns>
    public bool IsShowShowEffectByLevel()
    {
        bool isShow = false;
        // While a guide is running, the effect is hidden whatever the player's level.
        if (GuideManager.Inst.IsGuideRuning())
        {
            return false;
        }
        // Level 8 or lower shows the effect; for example, level 8 returns true and level 9 returns
        // false.
        if (player.me.level <= 8)
        {
            isShow = true;
        }

        return isShow;
    }


    /// <summary>
    /// 钻石不足填充钻石
    /// </summary>
    public void ShowDiamondInsufficient(string info = "")
    {
        // When recharge is allowed, the player gets a dialog whose confirm callback opens the
        // recharge screen. Otherwise a fixed not-enough-diamond tip is shown and the info argument
        // is ignored.
        if (ProxyPlayer.Instance.ShowRechargeAble())
        {
            // Callers that pass no text get the localized "not enough diamonds" message.
            info = info == string.Empty ? LanguageManager.GetText(LanguageKey.WINGUILD_CREATE_LESS_DIA) : info;

            TipExpand.AddTipMsg(this, TipType.DialogBox, new
                object[]
                {
                    info, LanguageManager.GetText(LanguageKey.EXCHANGE_DIAMOND)
                }, SureExchangeDiamond, null);
        }
        else
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new
                object[]
                {
                    LanguageManager.GetText(LanguageKey.GAME_TIP_ISNOTENOUGH_DIAMOND)
                }, null, null);
        }
    }

    private void SureExchangeDiamond(object obj)
    {
        // The callback argument is ignored; confirming always opens the recharge screen.
        UITools.ShowRecharge();
    }

    public bool JudgeIsNewGet(int vId)
    {
        // Unknown ids report false. A true flag is also logged through Debug.LogError.
        bool isNewGet = false;
        if (newGetItemList.ContainsKey(vId))
        {
            isNewGet = newGetItemList[vId];
            if (isNewGet)
            {
                Debug.LogError("JudgeIsNewGet------" + vId);
            }
        }
        return isNewGet;
    }

    public void RemoveIdByItemList(int vId)
    {
        if (newGetItemList.ContainsKey(vId))
        {
            // The entry is set to false but stays in the dictionary, so JudgeIsNewGet then returns
            // false for it. An unknown id leaves the dictionary unchanged.
            newGetItemList[vId] = false;
        }
        // The MsgRedPoint constructor queues itself on MsgSender, so creating it is what sends the
        // message. This runs even when the id was not in the list.
        MsgRedPoint msgRed = new MsgRedPoint();

    }
    /// <summary>
    /// 返回表格数据类型
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    public TipsUibase GetRewardElem(int id, int count)
    {
        // An id of 0 returns null without a lookup. Otherwise EquipTool fills the element by
        // reference and count is stored in num.
        if (id != 0)
        {
             

            TipsUibase element = new TipsUibase();
            EquipTool.GetTipsUIBaseByID(id, ref element);
            // The null check comes after the call because the ref parameter lets EquipTool replace
            // the element with null.
            if (element != null)
            {
                element.num = count;
            }
            else
            {
                return null;
            }
            return element;
        }
        return null;
    }

    public void SetBestFallData(int id, List<BestFallClass> list)
    {
        // This adds a new id or overwrites an existing one. The caller's list object is stored by
        // reference, not copied.
        if(!bestFallDic.ContainsKey(id))
        {
            bestFallDic.Add(id, list);
        }
        else
        {
            bestFallDic[id] = list;
        }
    }

    public List<BestFallClass> GetBestFallList(int id)
    {
        if(bestFallDic.ContainsKey(id))
        {
            // Returns null for an id never set, so callers must check before using the result.
            return bestFallDic[id];
        }
        return null;

    }

    public void ClearRaidData()
    {
        // Only the raid manager is replaced; the raid counters and passRaidDict keep their values.
        raidDataManager = new DataManagerRaid();
    }

    public bool VerifyWponPackge(Dictionary<int, int[]> show)
    {
        if (show == null)
        {
            // A null result queues a localized "no weapon in package" notice and reports failure.
            // Any non-null dictionary, even an empty one, passes.
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.GAMT_TIP_NOT_HAVE_WPON_IN_PACKGE));
            return false;
        }
        return true;
    }

    public bool VerifyWponPackge()
    {
        // This works through Inst() rather than this, so it checks the current singleton even when
        // called on an instance that ReplaceGameProData has since swapped out. The condition
        // passed is a one-element array of zero plus false.
        Dictionary<int, int[]> show = GameProData.Inst().equipList.CheckCondition(new int[1], false);
        return GameProData.Inst().VerifyWponPackge(show);
    }

    #endregion
}



/// <summary>
/// The message type is set and the message registers itself with MsgSender inside the constructor,
/// so each new MsgRedPoint is queued the moment it is created and needs no separate send call.
/// </summary>
public class MsgRedPoint : MsgBase
{
    public MsgRedPoint()
    {
        msgType = 37206;
        MsgSender.Instance.AddMsg(this);
    }
}
