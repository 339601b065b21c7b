/*
 * Builds the pre-fight loadout panel: a row of room-member icons and a tabbed list of props,
 * equipment, skins and UAVs the player owns. Start subscribes to room and shop broadcasts and runs
 * each room refresh once, but each refresh acts only when PreWindowType matches its own window, so
 * the caller must set PreWindowType before Start for the icon row to fill. All room refreshes
 * share playerList, which is grown on demand and never shrunk. Item rows are pooled: each rebuild
 * hides every pooled row, adds rows when the new list is longer, then rebinds and shows as many as
 * needed. Clicks on rows are passed to the owner through onCallback and onEquipCallback.
 */
using UnityEngine;
using System.Collections.Generic;
using CSUI.Core;
using System;
using Broadcast;

/// <summary>
/// One value per tab; prop uses the prop grid, the other three share the ContrastItem grid.
/// </summary>
public enum fightBeforeContainerType
{
    prop,
    equip,
    role,
    uav,
}

public class FightBeforeContainerPanel : VRMonoBehaviour
{
    /// <summary>
    /// Icon slots in normal mode; slots 1 to 5 go under TeamAGrid and slots 6 to 10 under
    /// TeamBGrid.
    /// </summary>
    private const int MAX_COUNT = 10;
    /// <summary>
    /// Pooled rows under ItemContain, shared by the equip, role and uav tabs; rows are hidden and
    /// reused, never destroyed here.
    /// </summary>
    private List<ContrastItem> _ContrastItemList = new List<ContrastItem>();
    /// <summary>
    /// Pooled prop rows under propContain, each also registered in fightEquipDc.
    /// </summary>
    private List<FightBeforeEquipItem> _fightequipList = new List<FightBeforeEquipItem>();
    public UIScrollView ItemScrollView;
    public UIScrollView EquipScrollView;
    public UIGrid propContain;
    public GameObject ItemPrefab;
    public UIGrid ItemContain;
    public GameObject GoodsPrefab;
    /// <summary>
    /// Receives the clicked row's server id, after the preview model has been updated.
    /// </summary>
    public Callback<int> onCallback = null;
    public Callback<CSEquipData> onEquipCallback = null;
    /// <summary>
    /// Prop rows keyed by item config id, so owned server items can find their row by vXmlId.
    /// </summary>
    private Dictionary<int, FightBeforeEquipItem> fightEquipDc = new Dictionary<int, FightBeforeEquipItem>();
    /// <summary>
    /// One sprite per member slot; the list index is the slot number used by every room refresh.
    /// </summary>
    private List<UISprite> playerList;
    public UIGrid TeamAGrid;
    public UIGrid TeamBGrid;
    public UISprite PlayerIconPrefab;
    public GameObject playerListobj;
    /// <summary>
    /// Server ids shown by the current non-prop tab, in the order the rows are filled.
    /// </summary>
    private List<int> _objectDataList;
    private fightBeforeContainerType _fighttype;
    /// <summary>
    /// Weapon group chosen in the weapons panel; it is written to equipList only by
    /// Invoke_SavePlayer.
    /// </summary>
    private int _playerChooseGroup;
    protected QTeamRoomMemberData _selfItemData;
    /// <summary>
    /// Id of the window shown before this panel; it decides which of the room refreshes does
    /// anything.
    /// </summary>
    public HudType PreWindowType;

    /// <summary>
    /// Runs every refresh once after subscribing, so the panel shows the current state without
    /// waiting for a message.
    /// </summary>
    void Start()
    {
        // Must exist before the refresh calls below, since each of them adds sprites to it.
        playerList = new List<UISprite>();
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MSGPacketID.SHOPTOGUN).ToString(), UpdateShowInfo);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MSGPacketID.SHOP_UPDATE_TIMELIMIT).ToString(), UpdateTimeLabel);
        BroadcastMsg.Instance.AddListener(TQMsg.TQUpdataRoomData.ToString(), OnUpdateAllMembers);
        ReceiveNotify.Add((ushort)CSProtocol.COM_NOTIFY_TYPE.COM_NOTIFY_TYPE_RECOMMAND_ICON, OnUpdateRoomInfo);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)TQMsg.Cmd_Fight_Team_Info).ToString(), OnReceiveRaidTeamInfo);
        BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyRoomAllItem.ToString(), UpdateQualifyingData);
        OnUpdateAllMembers();
        UpdateQualifyingData();
        OnUpdateRoomInfo();
        OnReceiveRaidTeamInfo(null);
    }
    /// <summary>
    /// Releases every listener added in Start with the same key and delegate, so later broadcasts
    /// do not reach a destroyed panel.
    /// </summary>
    private void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MSGPacketID.SHOPTOGUN).ToString(), UpdateShowInfo);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MSGPacketID.SHOP_UPDATE_TIMELIMIT).ToString(), UpdateTimeLabel);
        ReceiveNotify.Release((ushort)CSProtocol.COM_NOTIFY_TYPE.COM_NOTIFY_TYPE_RECOMMAND_ICON, OnUpdateRoomInfo);
        BroadcastMsg.Instance.ReleaseListener(TQMsg.TQUpdataRoomData.ToString(), OnUpdateAllMembers);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)TQMsg.Cmd_Fight_Team_Info).ToString(), OnReceiveRaidTeamInfo);
        BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyRoomAllItem.ToString(), UpdateQualifyingData);
    }

    /// <summary>
    /// Opens on the equip tab and hides the icon row until a room refresh turns it on.
    /// </summary>
    public void Init()
    {
        _objectDataList = HudEquipByTypeList();
        playerListobj.SetActive(false);
        _fighttype = fightBeforeContainerType.equip;
        InitShopDate(_fighttype);
    }

    #region 界面更新

    /// <summary>
    /// Icons for the normal waiting room: 10 slots in normal mode, 5 in group mode, 10 for any
    /// other mode. Example: with 3 sprites already made in normal mode, j runs 4 to 10 and creates
    /// 7 more, 4 and 5 under TeamAGrid and 6 to 10 under TeamBGrid.
    /// </summary>
    private void OnUpdateRoomInfo()
    {
        if (PreWindowType == HudType.winWaitRoom_v1)
        {
            int maxcount = MAX_COUNT;
            if (GameProData.Inst().FightMatchMode == FightMatchMode.NormalMode)
            {
                maxcount = MAX_COUNT;
            }
            else if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
            {
                maxcount = 5;
            }
            List<PlayerData> dataList = GameProData.Inst().playerDataList;
            // Creates a sprite only when the slot is missing, so repeated refreshes reuse sprites;
            // each new one starts as the empty-slot icon.
            for (int j = 1; j <= maxcount; j++)
            {
                if (playerList.Count < j)
                {
                    UISprite playerSprite = UnityEngine.Object.Instantiate(PlayerIconPrefab) as UISprite;
                    playerSprite.spriteName = "comm_1_icon_mate_empty";
                    if (j <= 5)
                        playerSprite.transform.parent = TeamAGrid.transform;
                    else
                        playerSprite.transform.parent = TeamBGrid.transform;
                    playerSprite.transform.localScale = Vector3.one;
                    playerList.Add(playerSprite);
                }
            }

            // Example: troops 1, 2, 1 fill slots 0, 5 and 1. A null entry takes the first branch
            // and uses up a team 1 index, but UpdatePlayerDataUI leaves that slot as it was.
            int i = 0;
            int k = 0;
            // Each team counts its own slots; UpdatePlayerDataUI moves team 2 players up
            // by 5.
            foreach (PlayerData data in GameProData.Inst().playerDataList)
            {
                if (data != null && data.troops == 2)
                {
                    UpdatePlayerDataUI(data, k);
                    k++;
                }
                else
                {
                    UpdatePlayerDataUI(data, i);
                    i++;
                }
            }
            playerListobj.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Icons for the raid team: up to 5 slots, all under TeamAGrid, filled in list order; the
    /// message argument is not read, so Start can pass null.
    /// </summary>
    private void OnReceiveRaidTeamInfo(MsgBase arg1)
    {
        if (PreWindowType == HudType.WinRaidTeam)
        {
            int maxcount = 5;
            List<PlayerData> dataList = GameProData.Inst().playerDataRaidList;
            for (int j = 1; j <= maxcount; j++)
            {
                if (playerList.Count < j)
                {
                    UISprite playerSprite = UnityEngine.Object.Instantiate(PlayerIconPrefab) as UISprite;
                    playerSprite.spriteName = "comm_1_icon_mate_empty";
                    if (j <= 5)
                        playerSprite.transform.parent = TeamAGrid.transform;
                    else
                        playerSprite.transform.parent = TeamBGrid.transform;
                    playerSprite.transform.localScale = Vector3.one;
                    playerList.Add(playerSprite);
                }
            }

            int i = 0;
            foreach (PlayerData data in GameProData.Inst().playerDataRaidList)
            {
                UpdatePlayerDataUI(data, i);
                i++;
            }
            playerListobj.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Icons for the qualifying room, drawn only when the local player is found among the room
    /// members; slots go up to MaxRoomNum, all under TeamAGrid.
    /// </summary>
    private void OnUpdateAllMembers()
    {
        if (PreWindowType == HudType.WinQulifyingRoot)
        {
            _selfItemData = ProxyQualifyingTeam.Instance.FindRoomMemData(GameProData.Inst().player.me.playerID);
            if (_selfItemData != null)
            {
                for (int j = 1; j <= ProxyQualifyingTeam.Instance.MaxRoomNum; j++)
                {
                    if (playerList.Count < j)
                    {
                        UISprite playerSprite = UnityEngine.Object.Instantiate(PlayerIconPrefab) as UISprite;
                        playerSprite.spriteName = "comm_1_icon_mate_empty";
                        playerSprite.transform.parent = TeamAGrid.transform;
                        playerSprite.transform.localScale = Vector3.one;
                        playerList.Add(playerSprite);
                    }
                }

                if (ProxyQualifyingTeam.Instance.RoomData != null)
                {
                    int i = 0;
                    // Members take slots in the order the dictionary yields its values.
                    foreach (QTeamRoomMemberData data in ProxyQualifyingTeam.Instance.RoomData.MemberDatas.Values)
                    {
                        MemberDataUI(data, i);
                        i++;
                    }
                    playerListobj.gameObject.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Icons for the qualifying match list; the list held by ProxyQualifying is sorted in place
    /// before slots are filled.
    /// </summary>
    private void UpdateQualifyingData()
    {
        if (PreWindowType == HudType.WinQulifyingRoot)
        {
            List<MsgAddMatchQualifyingData> msg = ProxyQualifying.Instance.MsgTeamMemberList;
            if (msg != null)
            {
                // Higher OrderId comes first; for equal OrderId the comparer returns -1 when a has
                // the larger UserId. Example: (OrderId 1), (3, user 7), (3, user 9) tends to end
                // as (3, 9), (3, 7), (1).
                msg.Sort((MsgAddMatchQualifyingData a, MsgAddMatchQualifyingData b) =>
                    {
                        if (a.QualifyMemberData.OrderId > b.QualifyMemberData.OrderId)
                        {
                            return -1;
                        }
                        else if (a.QualifyMemberData.OrderId == b.QualifyMemberData.OrderId)
                        {
                            if (a.UserId > b.UserId)
                            {
                                return -1;
                            }
                            return 0;
                        }
                        return 1;
                    }
                );
                for (int j = 1; j <= 5; j++)
                {
                    if (playerList.Count < j)
                    {
                        UISprite playerSprite = UnityEngine.Object.Instantiate(PlayerIconPrefab) as UISprite;
                        playerSprite.spriteName = "comm_1_icon_mate_empty";
                        playerSprite.transform.parent = TeamAGrid.transform;
                        playerSprite.transform.localScale = Vector3.one;
                        playerList.Add(playerSprite);
                    }
                }
            }
            int i = 0;

            if (msg != null)
            {
                foreach (MsgAddMatchQualifyingData data in msg)
                {
                    UpdateQualifyingDataUI(data, i);
                    i++;
                }
            }

            // The row is shown even when there is no member list.
            playerListobj.SetActive(true);
        }
    }

    /// <summary>
    /// State 0 with a non-zero UserId gives the host or plain blue icon, State 1 the ready icon;
    /// any other case only shows the sprite and keeps its previous name.
    /// </summary>
    private void UpdateQualifyingDataUI(MsgAddMatchQualifyingData data, int Index)
    {
        if (data != null)
        {
            playerList[Index].gameObject.SetActive(true);
            if (data.QualifyMemberData.State == 0 && data.UserId != 0)
            {
                if (data.QualifyMemberData.Master != 0)
                {
                    playerList[Index].spriteName = "comm_1_icon_mate_blue_host";
                }
                else
                {
                    playerList[Index].spriteName = "comm_1_icon_mate_blue";
                }
            }
            else if (data.QualifyMemberData.State == 1)
            {
                playerList[Index].spriteName = "comm_1_icon_mate_blue_ready";
            }

        }
    }
    /// <summary>
    /// Team 2 is moved to slots 5 and up; troops 1 gets blue icons and any other troops value red.
    /// Example: troops 2, Index 1, state 0, isHomeowners 1 sets slot 6 to the red host icon.
    /// </summary>
    private void UpdatePlayerDataUI(PlayerData data, int Index)
    {
        if (data != null)
        {

            if (data.troops == 2)
                Index += 5;
            playerList[Index].gameObject.SetActive(true);
            if (data.state == 0)
            {
                if (data.isHomeowners != 0)
                {
                    if (data.troops == 1)
                    {
                        playerList[Index].spriteName = "comm_1_icon_mate_blue_host";
                    }
                    else
                    {
                        playerList[Index].spriteName = "comm_1_icon_mate_red_host";
                    }
                }
                else
                {
                    if (data.troops == 1)
                    {
                        playerList[Index].spriteName = "comm_1_icon_mate_blue";
                    }
                    else
                    {
                        playerList[Index].spriteName = "comm_1_icon_mate_red";
                    }
                }
            }
            else if (data.state == 1)
            {
                if (data.troops == 1)
                {
                    playerList[Index].spriteName = "comm_1_icon_mate_blue_ready";
                }
                else
                {
                    playerList[Index].spriteName = "comm_1_icon_mate_red_ready";
                }
            }
        }
    }
    /// <summary>
    /// Same icon choice as the qualifying list, with Roomer as the host flag; other states only
    /// show the sprite.
    /// </summary>
    private void MemberDataUI(QTeamRoomMemberData data, int Index)
    {
        if (data != null)
        {
            playerList[Index].gameObject.SetActive(true);
            if (data.state == 0)
            {
                if (data.Roomer != 0)
                {
                    playerList[Index].spriteName = "comm_1_icon_mate_blue_host";
                }
                else
                {
                    playerList[Index].spriteName = "comm_1_icon_mate_blue";
                }
            }
            else if (data.state == 1)
            {
                playerList[Index].spriteName = "comm_1_icon_mate_blue_ready";
            }
        }
    }

    #endregion
    #region 类型选择

    #region 按钮事件
    /// <summary>
    /// InitShopDate branches on the _fighttype field, not its argument, so the field is set first.
    /// </summary>
    public void InvokeClickProp()
    {
        _fighttype = fightBeforeContainerType.prop;
        InitShopDate(_fighttype);
        // Only the prop tab shows propContain; the other three tabs show ItemContain instead.
        propContain.gameObject.SetActive(true);
        ItemContain.gameObject.SetActive(false);
        RSet();
    }
    public void InvokeClickEquip()
    {
        _fighttype = fightBeforeContainerType.equip;
        InitShopDate(_fighttype);
        ItemContain.gameObject.SetActive(true);
        propContain.gameObject.SetActive(false);
        RSet();
    }
    public void InvokeClickRole()
    {
        _fighttype = fightBeforeContainerType.role;
        InitShopDate(_fighttype);
        ItemContain.gameObject.SetActive(true);
        propContain.gameObject.SetActive(false);
        RSet();
    }
    public void InvokeClickUav()
    {
        _fighttype = fightBeforeContainerType.uav;
        InitShopDate(_fighttype);
        ItemContain.gameObject.SetActive(true);
        propContain.gameObject.SetActive(false);
        RSet();
    }
    #endregion
    /// <summary>
    /// Lays both grids out again after rows were shown or hidden, and scrolls both views back to
    /// their start.
    /// </summary>
    private void RSet()
    {
        ItemContain.Reposition();
        propContain.Reposition();
        ItemScrollView.ResetPosition();
        EquipScrollView.ResetPosition();
    }
    #endregion
    #region 初始化界面信息
    /// <summary>
    /// Server ids of owned EQUIP entries, in the dictionary's value order.
    /// </summary>
    private List<int> HudEquipByTypeList()
    {
        List<int> EquipList = new List<int>();
        foreach (CSEquipData bag in ServerEquipData.Inst().ServerDataDic.Values)
        {
            if (bag.type == CUSTOMTYPE.EQUIP)
            {
                EquipList.Add(bag.ServerId);
            }
        }
        return EquipList;
    }
    private List<int> HudSkinByTypeList()
    {
        List<int> SkinList = new List<int>();
        foreach (CSEquipData bag in ServerEquipData.Inst().ServerDataDic.Values)
        {
            //皮肤系统里会带有无效的皮肤数据 服务器的错 主角外形为5020101只能出现在这面板里 所以屏蔽5020101
            if (bag.type == CUSTOMTYPE.SKIN && bag.vXmlId != 5020101)
            {
                SkinList.Add(bag.ServerId);
            }
        }
        return SkinList;
    }
    /// <summary>
    /// Server ids of owned UAV entries, in the dictionary's value order.
    /// </summary>
    private List<int> HudUavByTypeList()
    {
        List<int> UavList = new List<int>();
        foreach (CSEquipData bag in ServerEquipData.Inst().ServerDataDic.Values)
        {
            if (bag.type == CUSTOMTYPE.UAV)
            {
                UavList.Add(bag.ServerId);
            }
        }
        return UavList;
    }
    #endregion 
    #region 初始化商城列表
    /// <summary>
    /// Props come from item config; the other three tabs rebuild _objectDataList from owned server
    /// data and share CreateEquipItemList.
    /// </summary>
    private void InitShopDate(fightBeforeContainerType type)
    {
        if (_fighttype == fightBeforeContainerType.prop)
        {
            //使用道具
            CreatePropItemList();
        }
        else if (_fighttype == fightBeforeContainerType.equip)
        {
            _objectDataList = HudEquipByTypeList();
            CreateEquipItemList();
        }
        else if (_fighttype == fightBeforeContainerType.role)
        {
            _objectDataList = HudSkinByTypeList();
            CreateEquipItemList();
        }
        else if (_fighttype == fightBeforeContainerType.uav)
        {
            _objectDataList = HudUavByTypeList();
            CreateEquipItemList();
        }
    }

    /// <summary>
    /// 创建装备列表（Item模版相同）
    /// </summary>
    private void CreateEquipItemList()
    {
        // Hides every pooled row first, so rows past the new list length stay hidden. Example: 8
        // pooled rows and 3 ids leave rows 3 to 7 hidden.
        for (int j = 0; j < _ContrastItemList.Count; j++)
        {
            _ContrastItemList[j].gameObject.SetActive(false);
        }

        if (_objectDataList.Count > _ContrastItemList.Count)
        {
            // Adds only the shortfall; SetParent with false keeps the prefab's local layout under
            // the grid.
            int number = _objectDataList.Count - _ContrastItemList.Count;
            for (int i = 0; i < number; i++)
            {
                ContrastItem efitem = GameObject.Instantiate(GoodsPrefab.gameObject).GetComponent<ContrastItem>();
                efitem.transform.SetParent(ItemContain.transform, false);
                _ContrastItemList.Add(efitem);
            }
        }

        // Callbacks and data are rebound on each reuse, since a pooled row may have shown another
        // tab's item.
        for (int j = 0; j < _objectDataList.Count; j++)
        {
            if (_ContrastItemList[j] != null)
            {
                _ContrastItemList[j].onCallback = ClickServerId;
                _ContrastItemList[j].onEquipCallback = ClickEquipBaseItem;
                _ContrastItemList[j].UpdateUI(_objectDataList[j], ContrastPanelType.FIGHTBEFORE);
                _ContrastItemList[j].name = _objectDataList[j].ToString();
                _ContrastItemList[j].gameObject.SetActive(true);
            }
            ItemContain.enabled = true;
        }
    }

    private void CreatePropItemList()
    {
        // Keeps fight props only, skipping the two special energy ids and any id below 1000000.
        // Example: 999999 / 1000000 is 0 and is skipped, 1000001 / 1000000 is 1 and is kept.
        List<Item> proplist = new List<Item>();
        int i = 0;
        foreach (Item item in XmlsManager.Inst.item.list.Values)
        {
            if (item.classType == (int)CUSTOMTYPE.GAMEPROP && item.subclass == (int)PropType.PROP_FIGHT)
            {
                if (item.id == (int)SPEICALCONFIG.SKILLENERGY || item.id == (int)SPEICALCONFIG.SKILLENERGY_RETURN)
                {
                    continue;
                }
                if (item.id / 1000000 == 0)
                {
                    continue;
                }
                proplist.Add(item);
                i++;
            }
        }
        FightBeforeEquipItem efitem = null;
        // Pooled rows are hidden first; only newly created rows get Init, and those take the items
        // at the start of proplist.
        for (int j = 0; j < _fightequipList.Count; j++)
        {
            _fightequipList[j].gameObject.SetActive(false);
        }
        if (proplist.Count > _fightequipList.Count)
        {
            int number = proplist.Count - _fightequipList.Count;
            for (int j = 0; j < number; j++)
            {
                efitem = GameObject.Instantiate(ItemPrefab.gameObject).GetComponent<FightBeforeEquipItem>();
                efitem.transform.SetParent(propContain.transform, false);
                // Registers the row under its item id so later time updates can reach it.
                fightEquipDc.Add(proplist[j].id, efitem);
                _fightequipList.Add(efitem);
                efitem.gameObject.SetActive(true);
                efitem.Init(proplist[j]);
            }
        }
        // Shows as many rows as there are fight props.
        for (int j = 0; j < proplist.Count && j < _fightequipList.Count; j++)
        {
            _fightequipList[j].gameObject.SetActive(true);
        }

        // Each owned server item whose config id has a prop row passes its remaining time to that
        // row, which shows the owned markers when it is above zero.
        foreach (CSEquipData bag in ServerEquipData.Inst().ServerDataDic.Values)
        {
            if (bag != null)
            {
                if (fightEquipDc.ContainsKey(bag.vXmlId))
                {
                    fightEquipDc[bag.vXmlId].SetItemTime(bag.surplusTime);
                }
            }
        }
    }
    #endregion
    #region 点击物品信息
    /// <summary>
    /// An id with no server data does nothing; otherwise the preview model switches to the item's
    /// config id before the owner is told.
    /// </summary>
    public void ClickServerId(int ItemServerId)
    {
        CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(ItemServerId);
        if (data != null)
        {
            UIModelManager.Instance.UpdateModel(data.vXmlId, EquipformType.Form1);
            if (onCallback != null)
            {
                onCallback(ItemServerId);
            }
        }
    }
    /// <summary>
    /// Forwards only a non-null item, and only when a listener is set.
    /// </summary>
    public void ClickEquipBaseItem(CSEquipData item)
    {
        if (item != null && onEquipCallback != null)
        {
            onEquipCallback(item);
        }
    }
    #endregion
    #region 购买刷新回调
    /// <summary>
    /// 购买成功刷新
    /// </summary>
    /// <param name="msg"></param>
    private void UpdateShowInfo(MsgBase msg)
    {
        // On ErrorId 0 the current equip, role or uav list is rebuilt; the prop tab is not rebuilt
        // by this message.
        MsgGunGroupDartaSuccess fightbeforeMsg = msg as MsgGunGroupDartaSuccess;
        if (fightbeforeMsg.ErrorId == 0)
        {
            if (_fighttype == fightBeforeContainerType.equip)
            {
                InitShopDate(_fighttype);
            }
            else if (_fighttype == fightBeforeContainerType.role)
            {
                InitShopDate(_fighttype);
            }
            else if (_fighttype == fightBeforeContainerType.uav)
            {
                InitShopDate(_fighttype);
            }
        }

    }

    /// <summary>
    /// 更新选择时间
    /// </summary>
    /// <param name="msg"></param>
    private void UpdateTimeLabel(MsgBase msg)
    {
        // On a successful purchase, finds the shop entry for the bought goods, then updates the
        // time on each owned item with that config id that has a prop row, and adds it to the
        // fight-before items in equipList.
        MsgShopBuyGoods _msg = msg as MsgShopBuyGoods;
        if (_msg.Result == 0)
        {
            ShopData data = ProxyShopStore.Instance.GetShopDataByShopId(_msg.GoodsId);
            foreach (CSEquipData bag in ServerEquipData.Inst().ServerDataDic.Values)
            {
                if (bag != null && data != null)
                {
                    if (bag.vXmlId == data.ItemID)
                    {
                        if (fightEquipDc.ContainsKey(bag.vXmlId))
                        {
                            fightEquipDc[bag.vXmlId].SetItemTime(bag.surplusTime);
                            GameProData.Inst().equipList.addFightbeforeItem(bag.vXmlId);                            
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region 保存玩家当前界面武器组
    /// <summary>
    /// Only stores the group; nothing is applied until Invoke_SavePlayer.
    /// </summary>
    public void savePlayerChooseWeaponsGroup(int classType)
    {
        _playerChooseGroup = classType;
    }
    public void Invoke_SavePlayer()
    {
        // Only groups 0, 1 and 2 are written; the field starts at 0, so with no choice made group
        // 0 is saved. The window returns either way.
        if (_playerChooseGroup == 0 || _playerChooseGroup == 1 || _playerChooseGroup == 2)
        {
            GameProData.Inst().equipList.Select = _playerChooseGroup;
        }
        UIManager.GetInstance().ReturnWindow();
    }
    #endregion
}
