/*
 * Keeps the game's red-dot notification badges in step with game data. Init subscribes handlers on
 * the BroadcastMsg bus for server message ids and UI event names, and fills _typeLinkDict, which
 * maps a group key to the types it covers. Each handler calls GetBigType to find the group of a
 * type, takes that group's list and passes it to UpdateAll. UpdateAll has every matching
 * controller in _allNotifityPointCtrls call GetRedCount, then has every NotifityPoint of that type
 * in _allPoints call UpdateData. CalculateMinLevelRed holds the per-type rules that turn task,
 * mail, friend, guild and activity data into 0, 1 or 2. End releases the same subscriptions and
 * clears the controller list, so Init and End run as a pair.
 */
using System.Collections.Generic;
using Broadcast;
using UnityEngine;
using NewChat.part;

/// <summary>
/// Shared through the lazily created Instance. The controller list and point list are public
/// through properties, so other code fills and reads them. This class only scans those lists by
/// type.
/// </summary>
public class NotifityPointManager
{
    /// <summary>
    /// Created on the first read of Instance. Setting it to null makes the next read build a fresh,
    /// uninitialised manager with empty lists.
    /// </summary>
    private static NotifityPointManager _instance;

    /// <summary>
    /// True between a completed Init and the next End. It keeps Init from subscribing twice and
    /// keeps End from releasing listeners that were never added.
    /// </summary>
    private bool _bInit;

    /// <summary>
    /// Controllers that UpdateAll, FindController and FindNotifityPointCtrl scan in list order. The
    /// first match wins in the find methods, while UpdateAll visits every controller whose type
    /// matches.
    /// </summary>
    private List<NotifityPointController> _allNotifityPointCtrls = new List<NotifityPointController>();

    /// <summary>
    /// Badge views refreshed by ShowPointDisplay. Every entry whose NotifityPointType equals the
    /// refreshed type is updated, not just the first.
    /// </summary>
    private List<NotifityPoint> _allPoints = new List<NotifityPoint>();

    /// <summary>
    /// Key is a group type and value is the list of types it covers. Many entries map a type to
    /// itself. A type can sit in more than one list, as UavStrengthen does under both Uav and
    /// UavStrengthen. In that case GetBigType returns whichever key the dictionary enumerates
    /// first.
    /// </summary>
    public Dictionary<NotifityPointType,List<NotifityPointType>> _typeLinkDict = new Dictionary<NotifityPointType, List<NotifityPointType>>();

    public List<NotifityPointController> AllNotifityPointCtrls
    {
        get { return _allNotifityPointCtrls; }
        set { _allNotifityPointCtrls = value; }
    }

    public List<NotifityPoint> AllPoints
    {
        get { return _allPoints; }
        set { _allPoints = value; }
    }

    /// <summary>
    /// Creates the manager on first access. Creating it does not call Init, so no listeners are
    /// active until Init is called.
    /// </summary>
    public static NotifityPointManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new NotifityPointManager();
            }
            return _instance;
        }
        set { _instance = value; }
    }

    public Dictionary<NotifityPointType, List<NotifityPointType>> TypeLinkDict
    {
        get { return _typeLinkDict; }
        set { _typeLinkDict = value; }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Returning early also matters for _typeLinkDict.Add below. Dictionary.Add throws
        // ArgumentException on a duplicate key, so a second pass would fail partway through.
        if (_bInit)
        {
            return;
        }
        // The team join events arrive with either a list or a single request. OnTeamJoinUpdate is
        // overloaded for both, and the generic argument picks the overload.
        BroadcastMsg.Instance.AddListener<List<MsgTeamMemberJoinReq>>(WinTeamMsg.UpdateCheckJoinPanel.ToString(), OnTeamJoinUpdate);
        BroadcastMsg.Instance.AddListener<MsgTeamMemberJoinReq>(WinTeamMsg.RemoveTeamCheckJoinPanelItem.ToString(), OnTeamJoinUpdate);
        // Server message ids are cast to ushort and turned into their decimal string, which is the
        // event key on the bus. End must build exactly the same key string and generic type to
        // remove the listener.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.task_status).ToString(), OnTaskDataChange);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.friend_applymessage).ToString(), OnFriendReqListChange);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.chat_unread).ToString(), OnReceiveChat);
        // This is the parameterless listener form. The compiler binds the parameterless
        // OnReceiveChat overload, so a local single-chat event and the chat_unread message both
        // run the same refresh.
        BroadcastMsg.Instance.AddListener(ChatType.Chat_Single.ToString(), OnReceiveChat);
        BroadcastMsg.Instance.AddListener(NotifityPointType.Uav.ToString(), OnReceiveUav);
        BroadcastMsg.Instance.AddListener(NotifityPointType.Mail.ToString(), OnReceiveMail);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.mail_system_list).ToString(), OnMailSystemChange);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.mail_system_list_del).ToString(), OnMailSystemChange);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.mail_service_list).ToString(), OnMailServiceChange);
 
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.dailyreward_status).ToString(), OnDailySignChange);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.landingprize_status).ToString(), On05DailySignChange);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.rechargetask_status).ToString(), OnContinuousChange);
        // Three different server messages feed the same BlackMarket refresh.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.questionserver_change).ToString(), OnBlackMarketChange);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.mrmessage_change).ToString(), OnBlackMarketChange);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.mdmessage_change).ToString(), OnBlackMarketChange);
 
        // Three different server messages all refresh the JoinTeamTip badge.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.activity_raidLocation).ToString(), OnJoinTeamTip);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.askcity_speak).ToString(), OnJoinTeamTip);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.qualifying_zonesmessage).ToString(), OnJoinTeamTip);
        
        // Guild chat is refreshed both by the server chat list and by the UI read event. The
        // parameterless OnGuildChat overload serves the read event.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.guild_chat_list).ToString(), OnGuildChat);
        BroadcastMsg.Instance.AddListener(WinTeamMsg.ReadGuildChat.ToString(), OnGuildChat);

        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.item_product).ToString(), OnWareUpdate);
        //拉霸机
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)msg_id.slot_machine_info).ToString(), OnSlotMachineUpdate);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.total_recharge).ToString(), OnContinuityUpdate);

        BroadcastMsg.Instance.AddListener(NotifityPointType.SlotMachine.ToString(), OnSlotMachine);
        //活动
        BroadcastMsg.Instance.AddListener(NotifityPointType.Continuity.ToString(), OnContinuity);

        BroadcastMsg.Instance.AddListener(NotifityPointType.Luck.ToString(), OnLuckRanage);

        // End does not clear this dictionary, so clearing here lets the Add calls below succeed
        // when Init runs again after End.
        _typeLinkDict.Clear();
        // GetBigType(TeamCheckJoin) finds this entry. A join update therefore refreshes
        // controllers of Team, TeamCheckJoin and TeamManage together.
        _typeLinkDict.Add(NotifityPointType.TeamAll,new List<NotifityPointType>
        {
            NotifityPointType.Team,
            NotifityPointType.TeamCheckJoin,
            NotifityPointType.TeamManage
        });
        // Only Task is under TaskAll here. The daily, grow and S task types are each their own
        // group, and OnTaskDataChange refreshes them one by one.
        _typeLinkDict.Add(NotifityPointType.TaskAll, new List<NotifityPointType>
        {
            NotifityPointType.Task,
        });
        // A self-mapped entry makes GetBigType return the type itself. UpdateAll then gets a
        // one-element list, and indexing _typeLinkDict with the result cannot throw.
        _typeLinkDict.Add(NotifityPointType.DailyAndJiFenTask, new List<NotifityPointType>
        {
            NotifityPointType.DailyAndJiFenTask,
        });
        _typeLinkDict.Add(NotifityPointType.GrowTask, new List<NotifityPointType>
        {
            NotifityPointType.GrowTask,
        });
        _typeLinkDict.Add(NotifityPointType.S_Task, new List<NotifityPointType>
        {
            NotifityPointType.S_Task,
        });
        //关系
        _typeLinkDict.Add(NotifityPointType.Friend, new List<NotifityPointType>
        {
            NotifityPointType.Friend,
            NotifityPointType.FriendReq,
        });
        //邮件
        _typeLinkDict.Add(NotifityPointType.Mail, new List<NotifityPointType>
        {
            NotifityPointType.Mail,
        });
        _typeLinkDict.Add(NotifityPointType.MailSystem, new List<NotifityPointType>
        {
            NotifityPointType.MailSystem,
        });
        _typeLinkDict.Add(NotifityPointType.MailService, new List<NotifityPointType>
        {
            NotifityPointType.MailService,
        });
        //成就
        _typeLinkDict.Add(NotifityPointType.Achieve, new List<NotifityPointType>
        {
            NotifityPointType.Achieve,
            NotifityPointType.AchieveTask,
        });
        _typeLinkDict.Add(NotifityPointType.DailySigh, new List<NotifityPointType>
        {
            NotifityPointType.DailySigh,
        });
        _typeLinkDict.Add(NotifityPointType.Daily05Sigh, new List<NotifityPointType>
        {
            NotifityPointType.Daily05Sigh,
        });
        _typeLinkDict.Add(NotifityPointType.NewServeGift, new List<NotifityPointType>
        {
            NotifityPointType.NewServeGift,
        });
        _typeLinkDict.Add(NotifityPointType.ContinuousRecharge, new List<NotifityPointType>
        {
            NotifityPointType.ContinuousRecharge,
        });
        _typeLinkDict.Add(NotifityPointType.BlackMarket, new List<NotifityPointType>
        {
            NotifityPointType.BlackMarket,
        });
        _typeLinkDict.Add(NotifityPointType.JoinTeamTip, new List<NotifityPointType>
        {
            NotifityPointType.JoinTeamTip,
        });
        _typeLinkDict.Add(NotifityPointType.Ware, new List<NotifityPointType>
        {
            NotifityPointType.Ware,
        });

        _typeLinkDict.Add(NotifityPointType.Chat_Single, new List<NotifityPointType>
        {
            NotifityPointType.Chat_Single,
        });
        _typeLinkDict.Add(NotifityPointType.Chat_Friend, new List<NotifityPointType>
        {
            NotifityPointType.Chat_Friend,
        });
        _typeLinkDict.Add(NotifityPointType.Chat_Strange, new List<NotifityPointType>
        {
            NotifityPointType.Chat_Strange,
        });

        // Uav covers both sub-types, so OnReceiveUav refreshes all three Uav controllers at once.
        _typeLinkDict.Add(NotifityPointType.Uav, new List<NotifityPointType>
        {
            NotifityPointType.Uav, NotifityPointType.UavStrengthen, NotifityPointType.UavAdvanced,
        });

        // UavStrengthen is also listed under Uav above. GetBigType(UavStrengthen) returns
        // whichever of the two keys the enumeration reaches first.
        _typeLinkDict.Add(NotifityPointType.UavStrengthen, new List<NotifityPointType>
        {
            NotifityPointType.UavStrengthen,
        });

        _typeLinkDict.Add(NotifityPointType.UavAdvanced, new List<NotifityPointType>
        {
            NotifityPointType.UavAdvanced,
        });
        //幸运
        _typeLinkDict.Add(NotifityPointType.Luck, new List<NotifityPointType>
        {
            NotifityPointType.Luck,
        });
        //超凡达人
        _typeLinkDict.Add(NotifityPointType.SELMELIN, new List<NotifityPointType>
        {
            NotifityPointType.SELMELIN,
        });
        //拉霸机
        _typeLinkDict.Add(NotifityPointType.SlotMachine, new List<NotifityPointType>
        {
            NotifityPointType.SlotMachine,
        });
        //连续登录
        _typeLinkDict.Add(NotifityPointType.Continuity, new List<NotifityPointType>
        {
            NotifityPointType.Continuity,
        });
        // The team controllers are nested: tc is passed as the child of ta, and ta as the child of
        // td, with the integers 2, 1 and 0.
        NotifityPointController tc = new NotifityPointController(2, NotifityPointType.TeamCheckJoin);
        NotifityPointController ta = new NotifityPointController(1, NotifityPointType.Team, new List<NotifityPointController>() { tc });
        NotifityPointController td = new NotifityPointController(0, NotifityPointType.TeamAll, new List<NotifityPointController>() { ta });

        //gcontroller
        NotifityPointController gchat = new NotifityPointController(0, NotifityPointType.GuildChat);

        //task
        NotifityPointController ts = new NotifityPointController(1, NotifityPointType.S_Task);
        NotifityPointController tj = new NotifityPointController(1, NotifityPointType.DailyAndJiFenTask);
        NotifityPointController tg = new NotifityPointController(1, NotifityPointType.GrowTask);
        NotifityPointController td2 = new NotifityPointController(1, NotifityPointType.Task);
        NotifityPointController ar1 = new NotifityPointController(1, NotifityPointType.AchieveTask);
        // The achievement controller has the AchieveTask controller as its only child. The same
        // Achieve to AchieveTask pairing is set up in _typeLinkDict.
        NotifityPointController ar = new NotifityPointController(0, NotifityPointType.Achieve, new List<NotifityPointController>() { ar1 });

        //relation
        NotifityPointController rr1 = new NotifityPointController(1, NotifityPointType.FriendReq);
        // The friend controller has the friend-request controller as its child.
        NotifityPointController rr = new NotifityPointController(0,NotifityPointType.Friend, new List<NotifityPointController>() { rr1 });
        //chat
        NotifityPointController ch = new NotifityPointController(0, NotifityPointType.Chat_Friend);
        NotifityPointController chs = new NotifityPointController(0, NotifityPointType.Chat_Strange);
        NotifityPointController chsg = new NotifityPointController(0, NotifityPointType.Chat_Single);
        //mail
        NotifityPointController mm = new NotifityPointController(0, NotifityPointType.Mail);
        NotifityPointController ms = new NotifityPointController(0, NotifityPointType.MailSystem);
        NotifityPointController mms = new NotifityPointController(0, NotifityPointType.MailService);

        //uav
        NotifityPointController us = new NotifityPointController(0, NotifityPointType.UavStrengthen);
        NotifityPointController ua = new NotifityPointController(0, NotifityPointType.UavAdvanced);
        NotifityPointController u = new NotifityPointController(0, NotifityPointType.Uav);
      
        //DailySign
        NotifityPointController ds = new NotifityPointController(1, NotifityPointType.DailySigh);
        NotifityPointController ns = new NotifityPointController(1, NotifityPointType.NewServeGift);
        NotifityPointController marsh = new NotifityPointController(1, NotifityPointType.Daily05Sigh);
        NotifityPointController cd = new NotifityPointController(1, NotifityPointType.ContinuousRecharge);
        NotifityPointController bm = new NotifityPointController(0, NotifityPointType.BlackMarket);
        NotifityPointController je = new NotifityPointController(0, NotifityPointType.JoinTeamTip);
        NotifityPointController ware = new NotifityPointController(0, NotifityPointType.Ware);

        NotifityPointController luk = new NotifityPointController(0, NotifityPointType.Luck);

        NotifityPointController selmelin = new NotifityPointController(0, NotifityPointType.SELMELIN);

        NotifityPointController slot = new NotifityPointController(0, NotifityPointType.SlotMachine);
        NotifityPointController conti = new NotifityPointController(0, NotifityPointType.Continuity);

        // Set only after every Add has succeeded, so End will run its releases only for a manager
        // that finished Init.
        _bInit = true;
    }

    /// <summary>
    /// 释放NotifityPointManager
    /// </summary>
    public void End()
    {
        // Does nothing if Init never ran. Resets _bInit and clears the controllers, so a later
        // Init adds the listeners again and rebuilds the map and controllers.
        if (!_bInit)
        {
            return;
        }
        // Each release mirrors an Add in Init with the same key string, generic type and handler.
        // If any of the three differ, the handler stays attached.
        BroadcastMsg.Instance.ReleaseListener<List<MsgTeamMemberJoinReq>>(WinTeamMsg.UpdateCheckJoinPanel.ToString(), OnTeamJoinUpdate);
        BroadcastMsg.Instance.ReleaseListener<MsgTeamMemberJoinReq>(WinTeamMsg.RemoveTeamCheckJoinPanelItem.ToString(), OnTeamJoinUpdate);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.task_status).ToString(), OnTaskDataChange);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.friend_applymessage).ToString(), OnFriendReqListChange);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.chat_unread).ToString(), OnReceiveChat);
        BroadcastMsg.Instance.ReleaseListener(ChatType.Chat_Single.ToString(), OnReceiveChat);
        BroadcastMsg.Instance.ReleaseListener(NotifityPointType.Uav.ToString(), OnReceiveUav);
        BroadcastMsg.Instance.ReleaseListener(NotifityPointType.Mail.ToString(), OnReceiveMail);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.mail_system_list).ToString(), OnMailSystemChange);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.mail_system_list_del).ToString(), OnMailSystemChange);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.mail_service_list).ToString(), OnMailServiceChange);

        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.dailyreward_status).ToString(), OnDailySignChange);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.landingprize_status).ToString(), On05DailySignChange);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.rechargetask_status).ToString(), OnContinuousChange);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.questionserver_change).ToString(), OnBlackMarketChange);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.mrmessage_change).ToString(), OnBlackMarketChange);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.mdmessage_change).ToString(), OnBlackMarketChange);
   
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.activity_raidLocation).ToString(), OnJoinTeamTip);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.askcity_speak).ToString(), OnJoinTeamTip);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.qualifying_zonesmessage).ToString(), OnJoinTeamTip);

        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.guild_chat_list).ToString(), OnGuildChat);
        BroadcastMsg.Instance.ReleaseListener(WinTeamMsg.ReadGuildChat.ToString(), OnGuildChat);

        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.item_product).ToString(), OnWareUpdate);

        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.slot_machine_info).ToString(), OnSlotMachineUpdate);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)msg_id.total_recharge).ToString(), OnContinuityUpdate);
        BroadcastMsg.Instance.ReleaseListener(NotifityPointType.SlotMachine.ToString(), OnSlotMachine);
        BroadcastMsg.Instance.ReleaseListener(NotifityPointType.Luck.ToString(), OnLuckRanage);
        BroadcastMsg.Instance.ReleaseListener(NotifityPointType.Continuity.ToString(), OnContinuity);

        // _allPoints and _typeLinkDict are left as they are. The next Init clears and refills the
        // dictionary.
        _allNotifityPointCtrls.Clear();
        _bInit = false;
    }

    private void OnTeamJoinUpdate(MsgTeamMemberJoinReq req)
    {
        // The request is not read. Any change to the join list recomputes the whole team group
        // from data held elsewhere. Every handler below indexes _typeLinkDict with the GetBigType
        // result, which throws KeyNotFoundException if the type is in no list and is not itself a
        // key.
        List<NotifityPointType> smallTypes = _typeLinkDict[GetBigType(NotifityPointType.TeamCheckJoin)];
        UpdateAll(smallTypes);
    }

    private void OnTeamJoinUpdate(List<MsgTeamMemberJoinReq> list)
    {
        List<NotifityPointType> smallTypes = _typeLinkDict[GetBigType(NotifityPointType.TeamCheckJoin)];
        UpdateAll(smallTypes);
    }

    private void OnTaskDataChange(MsgBase msg)
    {
        
        // One task status message fans out to six separate groups and then to NewServeGift,
        // because each task-driven badge has its own group. Task maps to TaskAll, and the others
        // map to themselves.
        List<NotifityPointType> smallTypes = _typeLinkDict[GetBigType(NotifityPointType.Task)];
        UpdateAll(smallTypes);
        
     
        smallTypes = _typeLinkDict[GetBigType(NotifityPointType.DailyAndJiFenTask)];
        UpdateAll(smallTypes);
        smallTypes = _typeLinkDict[GetBigType(NotifityPointType.GrowTask)];
        UpdateAll(smallTypes);
        smallTypes = _typeLinkDict[GetBigType(NotifityPointType.S_Task)];
        UpdateAll(smallTypes); 
        smallTypes = _typeLinkDict[GetBigType(NotifityPointType.Achieve)];
        UpdateAll(smallTypes);
        smallTypes = _typeLinkDict[GetBigType(NotifityPointType.SELMELIN)];
        UpdateAll(smallTypes);
        // The message is not read by OnNewServeGift, so passing null is enough.
        OnNewServeGift(null);
    }

    private void OnFriendReqListChange(MsgBase msg)
    {
        // FriendReq also lives in this group, so a new application refreshes both the Friend and
        // FriendReq controllers.
        List<NotifityPointType> smallTypes = _typeLinkDict[GetBigType(NotifityPointType.Friend)];
        UpdateAll(smallTypes);
    }

    private void OnReceiveChat(MsgBase msg)
    {
        // Drops the message and shares the parameterless path with the local single-chat event.
        OnReceiveChat();
    }

    private void OnReceiveChat()
    {
        // The three chat types are separate groups, so each needs its own UpdateAll. Chat_Single
        // combines friend and stranger state in CalculateMinLevelRed.
        List<NotifityPointType> smallTypes = _typeLinkDict[GetBigType(NotifityPointType.Chat_Single)];
        UpdateAll(smallTypes);
        List<NotifityPointType> smallTypesFriend = _typeLinkDict[GetBigType(NotifityPointType.Chat_Friend)];
        UpdateAll(smallTypesFriend);
        List<NotifityPointType> smallTypesStrange = _typeLinkDict[GetBigType(NotifityPointType.Chat_Strange)];
        UpdateAll(smallTypesStrange);
    }

    private void OnReceiveUav()
    {
        List<NotifityPointType> smallTypes = _typeLinkDict[GetBigType(NotifityPointType.Uav)];
        UpdateAll(smallTypes);
    }

    private void OnReceiveMail()
    {
        // The local mail event reuses the system mail path. It refreshes the Mail and MailSystem
        // groups, not MailService.
        OnMailSystemChange(null);
    }

    private void OnMailSystemChange(MsgBase msg)
    {
        // Mail is refreshed alongside the specific kind, because its count covers both system and
        // service mail.
        List<NotifityPointType> smallTypes = _typeLinkDict[GetBigType(NotifityPointType.Mail)];
        UpdateAll(smallTypes);

        List<NotifityPointType> smallTypes2 = _typeLinkDict[GetBigType(NotifityPointType.MailSystem)];
        UpdateAll(smallTypes2);
    }
    private void OnMailServiceChange(MsgBase msg)
    {
        // The service mail path refreshes Mail, the combined count, and MailService, the
        // service-only count.
        List<NotifityPointType> smallTypes = _typeLinkDict[GetBigType(NotifityPointType.Mail)];
        UpdateAll(smallTypes);
        List<NotifityPointType> smallTypes2 = _typeLinkDict[GetBigType(NotifityPointType.MailService)];
        UpdateAll(smallTypes2);
    }
    private void OnDailySignChange(MsgBase msg)
    {
        List<NotifityPointType> smallTypes = _typeLinkDict[GetBigType(NotifityPointType.DailySigh)];
        UpdateAll(smallTypes);
    }

    private void On05DailySignChange(MsgBase msg)
    {
        List<NotifityPointType> smallTypes = _typeLinkDict[GetBigType(NotifityPointType.Daily05Sigh)];
        UpdateAll(smallTypes);
    }

    private void OnContinuousChange(MsgBase msg)
    {
        List<NotifityPointType> smallTypes = _typeLinkDict[GetBigType(NotifityPointType.ContinuousRecharge)];
        UpdateAll(smallTypes);
    }

    private void OnBlackMarketChange(MsgBase msg)
    {
        List<NotifityPointType> smallTypes = _typeLinkDict[GetBigType(NotifityPointType.BlackMarket)];
        UpdateAll(smallTypes);
    }

    private void OnJoinTeamTip(MsgBase msg)
    {
        List<NotifityPointType> smallTypes = _typeLinkDict[GetBigType(NotifityPointType.JoinTeamTip)];
        UpdateAll(smallTypes);
    }
     
    private void OnNewServeGift(MsgBase msg)
    {
        List<NotifityPointType> smallTypes = _typeLinkDict[GetBigType(NotifityPointType.NewServeGift)];
        UpdateAll(smallTypes);
    }

    private void OnGuildChat(MsgBase msg)
    {
        // GuildChat has no entry in _typeLinkDict, so its list is built by hand. Going through
        // GetBigType and the indexer would throw KeyNotFoundException.
        List<NotifityPointType> smallTypes = new List<NotifityPointType>();
        smallTypes.Add(NotifityPointType.GuildChat);
        UpdateAll(smallTypes);
    }

    private void OnGuildChat()
    {
        List<NotifityPointType> smallTypes = new List<NotifityPointType>();
        smallTypes.Add(NotifityPointType.GuildChat);
        UpdateAll(smallTypes);
    }

    private void OnWareUpdate(MsgBase msg)
    {
        List<NotifityPointType> smallTypes2 = _typeLinkDict[GetBigType(NotifityPointType.Ware)];
        UpdateAll(smallTypes2);
    }

    private void OnSlotMachineUpdate(MsgBase msg)
    {
        // Forwards to the parameterless handler that the local SlotMachine event uses.
        OnSlotMachine();
    }

    private void OnSlotMachine()
    {
        List<NotifityPointType> smallTypes2 = _typeLinkDict[GetBigType(NotifityPointType.SlotMachine)];
        UpdateAll(smallTypes2);
    }

    private void OnLuckRanage()
    {
        List<NotifityPointType> smallTypes2 = _typeLinkDict[GetBigType(NotifityPointType.Luck)];
        UpdateAll(smallTypes2);
    }

    private void OnContinuityUpdate(MsgBase msg)
    {
        // Forwards to the parameterless handler that the local Continuity event uses.
        OnContinuity();
    }

    private void OnContinuity()
    {
        List<NotifityPointType> smallTypes2 = _typeLinkDict[GetBigType(NotifityPointType.Continuity)];
        UpdateAll(smallTypes2);
    }

    /// <summary>
    /// 根据小类型更新全部物体
    /// </summary>
    /// <param name="smallTypes"></param>
    private void UpdateAll(List<NotifityPointType> smallTypes)
    {
        // Cost is controllers times points, because every match triggers a full scan of
        // _allPoints. Two controllers of the same type refresh the same points twice. If anything
        // called inside changes _allNotifityPointCtrls, the foreach throws
        // InvalidOperationException.
        foreach (var item in _allNotifityPointCtrls)
        {
            if (smallTypes.Contains(item.NotifityPointType))
            {
                // The controller recounts first, then the points of that type are refreshed.
                item.GetRedCount();
                ShowPointDisplay(item.NotifityPointType);
            }
        }
    }

    /// <summary>
    /// 通知更新
    /// </summary>
    /// <param name="type"></param>
    private void ShowPointDisplay(NotifityPointType type)
    {
        // Matching is on the type alone. A point whose type was changed by ForceSetNotifityPoint
        // is refreshed under its new type.
        foreach (var item in _allPoints)
        {
            if (item.NotifityPointType == type)
            {
                item.UpdateData();
            }
        }
    }

    /// <summary>
    /// 查找是否已经有以类型为key的控制器
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public NotifityPointController FindController(NotifityPointType type, int level)
    {
        // Both type and level must match, and the first such controller in list order is returned.
        // Returns null when none matches.
        foreach (var item in _allNotifityPointCtrls)
        {
            if (item.NotifityPointType == type && item.Level == level)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// 计算用户数据中此类型值
    /// </summary>
    public int CalculateMinLevelRed(NotifityPointType type)
    {
        // Returns 0 for no badge and 1 for a badge. DailyAndJiFenTask can also return 2, for
        // unfinished daily tasks. Any type without a branch below falls through to 0.
        if (type == NotifityPointType.TeamCheckJoin)
        {
            // A null list and an empty list both mean no pending join requests.
            if (ProxyGuild.Instance.MsgTeamMemberJoinReqList == null || ProxyGuild.Instance.MsgTeamMemberJoinReqList.Count == 0)
            {
                return 0;
            }
            return 1;
        }
        if (type == NotifityPointType.DailyTask)
        {
            // A non-empty list of claimable daily tasks means a badge.
            List<DataTask> missionTaskList = ProxyTask.Instance.GetTaskCangetIdsDataByType(TaskType.DailyTask);
            if (missionTaskList != null && missionTaskList.Count > 0)
            {
                return 1;
            }
            return 0;
        }
        else if (type == NotifityPointType.JiFenTask)
        {
            List<DataTask> missionTaskList = ProxyTask.Instance.GetTaskCangetIdsDataByType(TaskType.EnergeTask);
            if (missionTaskList != null && missionTaskList.Count > 0)
            {
                return 1;
            }
            return 0;
        }
        else if (type == NotifityPointType.DailyAndJiFenTask)
        {
            // Checked in order: claimable points tasks, then claimable daily tasks, both giving 1,
            // then unfinished daily tasks giving 2. For example, no claimable tasks but one
            // unfinished daily task returns 2.
            if (CalculateMinLevelRed(NotifityPointType.JiFenTask) != 0)
            {
                return 1;
            }
            if (CalculateMinLevelRed(NotifityPointType.DailyTask) != 0)
            {
                return 1;
            }
            if (ProxyTask.Instance.GetTaskUnFinishDataByType(TaskType.DailyTask))//红点是黄色的，因为没完成
            {
                return 2;
            }
            return 0;
        }
        else if (type == NotifityPointType.GrowTask)
        {
            // Either claimable grow tasks or claimable grow reward tasks give a badge.
            List<DataTask> missionTaskList = ProxyTask.Instance.GetTaskCangetIdsDataByType(TaskType.GrowTask);
            if (missionTaskList != null && missionTaskList.Count > 0)
            {
                return 1;
            }
            missionTaskList = ProxyTask.Instance.GetTaskCangetIdsDataByType(TaskType.GrowRewardTask);
            if (missionTaskList != null && missionTaskList.Count > 0)
            {
                return 1;
            }
            return 0;
        }
        else if (type == NotifityPointType.S_Task)
        {
            List<DataTask> missionTaskList = ProxyTask.Instance.GetTaskCangetIdsDataByType(TaskType.MissionS);
            if (missionTaskList != null && missionTaskList.Count > 0)
            {
                return 1;
            }
            return 0;
        }
        else if (type == NotifityPointType.TaskAll)
        {
            // Any non-zero child result becomes 1, so a 2 from DailyAndJiFenTask shows as 1 at
            // this level.
            if (CalculateMinLevelRed(NotifityPointType.DailyAndJiFenTask) != 0)
            {
                return 1;
            }
            if (CalculateMinLevelRed(NotifityPointType.GrowTask) != 0)
            {
                return 1;
            }
            if (CalculateMinLevelRed(NotifityPointType.S_Task) != 0)
            {
                return 1;
            }
            return 0;
        }
        else if (type == NotifityPointType.AchieveTask)
        {
            // Below player level 10 the achievement badge is 0 whatever tasks are claimable.
            if (GameProData.Inst().player.me.level < 10)//成就等级做限制
            {
                return 0;
            }
            List<DataTask> missionTaskList = ProxyTask.Instance.GetTaskCangetIdsDataByType(TaskType.AchieveTask);
            if (missionTaskList == null || missionTaskList.Count == 0)
            {
                return 0;
            }
            return 1;
        }
        else if (type == NotifityPointType.FriendReq)
        {
            // The flag forces a badge even when the application list is empty.
            if(GameProData.Inst().mFriendManager.isShowFriendRedPoint)
                return 1;
            if (GameProData.Inst().mFriendManager.mFriendApplyList.Count == 0)
            {
                return 0;
            }
            return 1;
        }
        else if (type == NotifityPointType.Uav)
        {
            // The three Uav types always return 0 here.
            return 0;
        }
        else if (type == NotifityPointType.UavStrengthen)
        {
            return 0;
        }
        else if (type == NotifityPointType.UavAdvanced)
        {
            return 0;
        }
        else if (type == NotifityPointType.Mail)
        {
            // The combined mail count is 1 if either system or service mail has something new.
            if (GameProData.Inst().Mails.ExistNewEmail())
            {
                return 1;
            }
            if (GameProData.Inst().ServiceMails.ExistNewEmail())
            {
                return 1;
            }
            return 0;
        }
        else if (type == NotifityPointType.MailSystem)
        {
            if (GameProData.Inst().Mails.ExistNewEmail())
            {
                return 1;
            }
            return 0;
        }
        else if (type == NotifityPointType.Chat_Single)
        {
            // Single chat is the OR of the friend and stranger checks below.
            if (GameProData.Inst().mFriendManager.ExistIsReadByFriend()||
                GameProData.Inst().mFriendManager.ExistIsReadByStrange())
            {
                return 1;
            }
            return 0;
        }
        else if (type == NotifityPointType.Chat_Friend)
        {
            if (GameProData.Inst().mFriendManager.ExistIsReadByFriend())
            {
                return 1;
            }
            return 0;
        }
        else if (type == NotifityPointType.Chat_Strange)
        {
            if (GameProData.Inst().mFriendManager.ExistIsReadByStrange())
            {
                return 1;
            }
            return 0;
        }
        else if (type == NotifityPointType.MailService)
        {
            if (GameProData.Inst().ServiceMails.ExistNewEmail())
            {
                return 1;
            }
            return 0;
        }
        else if (type == NotifityPointType.BlackMarket)
        {
            // Any isGetReward value other than 1 gives a badge. So does the case where both
            // isBuyRmb and isDiamond are 0.
            if (GameProData.Inst().questionServerData.isGetReward != 1)
            {
                return 1;
            }
            if (GameProData.Inst().marketServerData.isBuyRmb == 0 &&
                 GameProData.Inst().marketServerData.isDiamond == 0)
            {
                return 1;
            }
            return 0;
        }
        else if (type == NotifityPointType.JoinTeamTip)
        {
            // Any entry in the join list gives 1. An empty list gives 0.
            return (ProxyQualifyingTeam.Instance.MsgJoinList.Count == 0 ? 0 : 1);
        }
        else if (type == NotifityPointType.DailySigh)
        {
            var result = 0;
            // With no sign data loaded, there is no badge.
            if (GameStaticData.DailySign == null)
            {
                return result;
            }
            // DailyFlag is read as a 1-based day. Only entry DailyFlag - 1 can match. For example,
            // with DailyFlag 3 and DailySign[2] false the result is 1. When DailyFlag is 0 or past
            // Length, no index matches and the result stays 0.
            for (int i = 0; i < GameStaticData.DailySign.Length; i++)
            {
                if (GameStaticData.DailySign[i] == false && (GameStaticData.DailyFlag - 1) == i)
                {
                    result = 1;
                    break;
                }
            }
            return result;
        }
        else if (type == NotifityPointType.ActivityRewardGoods)
        {
            // One progress entry in the Task_CanGet state is enough for a badge.
            foreach (var item in ProxyActivity.Instance.ActivityRewardProgresses.Values)
            {
                if (item.State == AchievementType.Task_CanGet)
                {
                    return 1;
                }
            }
            return 0;
        }
        else if (type == NotifityPointType.Daily05Sigh)
        {
            // Only an IsLanding value of exactly 1 shows the badge.
            if (ProxyLandingPrize.Instance.IsLanding == 1)
            {
                return 1;
            }
            return 0;
        }
        else if (type == NotifityPointType.ContinuousRecharge)
        {
            // A null or empty list of claimable recharge tasks means no badge.
            List<DataTask> missionTaskList = ProxyTask.Instance.GetTaskCangetIdsDataByType(TaskType.RechargeTask);
            if (missionTaskList == null || missionTaskList.Count == 0)
            {
                return 0;
            }
            return 1;
        }
        else if (type == NotifityPointType.GuildChat)
        {
            // Maps the guild unread flag to 1 or 0.
            return ProxyGuild.Instance.UnReadChat ? 1 : 0;

        }
        else if (type == NotifityPointType.Ware)
        {
            // Ware always returns 0 here.
            return 0;
        }
        else if (type == NotifityPointType.Luck)
        {
            // Each side is ready when its timer is at or below 0 and it has free uses left. For
            // example, goldtime 0 and goldFreeTime 2 give 1, while goldtime 12.5 with
            // diamondFreeTime 0 give 0.
            float goldtime = ProxyLuckRanage.Instance.goldtime;
            float diamondtime = ProxyLuckRanage.Instance.diamonetime;
            int goldFreeTime = ProxyLuckRanage.Instance.goldFreeTime;
            int diamondFreeTime = ProxyLuckRanage.Instance.diamondeFreeTime;
            if ((goldtime <= 0 && goldFreeTime > 0) || (diamondtime <= 0 && diamondFreeTime > 0))
            {
                return 1;
            }
            return 0;
        }
        else if (type == NotifityPointType.SELMELIN)
        {
            // Only claimable daily tasks whose id is one of the three listed count.
            List<DataTask> missionTaskList = ProxyTask.Instance.GetTaskCangetIdsDataByType(TaskType.DailyTask);
            if (missionTaskList != null && missionTaskList.Count > 0)
            {
                foreach (DataTask item in missionTaskList)
                {
                    if (item.id == 41001 || item.id == 41003 || item.id == 41004)
                    {
                        return 1;
                    }
                }
            }
            return  0;
        }
        else if (type == NotifityPointType.SlotMachine)
        {
            // This check writes PlayerPrefs. When slot_id differs from the stored id, it stores
            // the new id and returns 1. For example, stored 0 and slot_id 7 give 1 and store 7.
            // The next call with slot_id 7 goes on to the isSlot check. So recomputing the count
            // changes what the next call returns.
            if(GameProData.Inst().slotMachineInfo.isEnd == 0)
            {
                int id = PlayerPrefs.GetInt("CS_SlotMachineId", 0);
                if (id != GameProData.Inst().slotMachineInfo.slot_id)
                {
                    PlayerPrefs.SetInt("CS_SlotMachineId", GameProData.Inst().slotMachineInfo.slot_id);
                    return 1;
                }
                
                else if(GameProData.Inst().slotMachineInfo.isSlot == 0)
                {
                    // Needs all of the following: not yet played, enough gameIngot to cover the
                    // diamond cost, slottype 1, and a VIP level of at least param.
                    int curVipLevel = ProxyVip.Instance.CurVipLevel;
                    if (GameProData.Inst().player.me.gameIngot >= GameProData.Inst().slotMachineInfo.diamond && GameProData.Inst().slotMachineInfo.slottype == 1 && curVipLevel >= GameProData.Inst().slotMachineInfo.param)
                    {
                        return 1;
                    }
                }
            }
            return 0;
        }
        else if (type == NotifityPointType.Continuity)
        {
            Dictionary<int, DataActivity> activity = GameProData.Inst().ActivityData.AllActivityList;
            foreach(var item in activity)
            {
                if(item.Value.type == ActivityType.Continuity)
                {

                }
            }
        }
        // Shared fallback for every type that has no branch above.
        return 0;
    }

    /// <summary>
    /// 获取此类型所属大类
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public NotifityPointType GetBigType(NotifityPointType type)
    {
        // Returns the first key whose list contains the type. For example, TeamCheckJoin gives
        // TeamAll and FriendReq gives Friend. A type in no list is returned unchanged, as
        // GuildChat is. Callers then index _typeLinkDict with the result, and that throws
        // KeyNotFoundException if the type is not a key.
        foreach (KeyValuePair<NotifityPointType, List<NotifityPointType>> item in _typeLinkDict)
        {
            if (item.Value.Contains(type))
            {
                return item.Key;
            }
        }
        return type;
    }

    /// <summary>
    /// 强制某个红点变成某种类型
    /// </summary>
    /// <param name="point"></param>
    /// <param name="type"></param>
    public void ForceSetNotifityPoint(NotifityPoint point, NotifityPointType type)
    {
        // Only the field changes; nothing is refreshed here. The point is picked up under the new
        // type the next time ShowPointDisplay runs for that type.
        point.NotifityPointType = type;
    }

    /// <summary>
    /// 查找
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public NotifityPointController FindNotifityPointCtrl(NotifityPointType type)
    {
        // Unlike FindController, the level is ignored, so the first controller of the type in list
        // order is returned. Returns null if there is none.
        foreach (var item in AllNotifityPointCtrls)
        {
            if (item.NotifityPointType == type)
            {
                return item;
            }
        }
        return null;
    }

    public void RemoveNotifityPointCtrl(NotifityPointType type)
    {
        foreach (var item in AllNotifityPointCtrls)
        {

        }
    }

    /// <summary>
    /// 创建独立NotifityPoint
    /// </summary>
    /// <param name="id"></param>
    /// <param name="type"></param>
    /// <param name="parent"></param>
    public bool CreateNotifityPointEspecial(int id, NotifityPointType type, Transform parent)
    {
        // Resources.Load with the as cast gives null if the asset is missing or is not a
        // GameObject.
        GameObject template = Resources.Load("Hud/Effect/RedPoint-----") as GameObject;
        // GetComponent returns null when the instantiated prefab has no NotifityPointEspecial.
        NotifityPointEspecial point = (Object.Instantiate(template) as GameObject).GetComponent<NotifityPointEspecial>();
        // Setting transform.parent keeps the world transform, which changes the local values.
        // Scale and position are therefore reset after parenting, so the point sits at the
        // parent's origin at unit scale.
        point.transform.parent = parent;
        point.transform.localScale = Vector3.one;
        point.transform.localPosition = Vector3.zero;
        // The method's result is the bool returned by the point's own Init for this id and type.
        return point.Init(id, type);
    }
}
