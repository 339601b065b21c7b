/*
 * Holds the last raid result message for battle result screens and forwards GAME_STARTTO payloads
 * to NetSendStartGameTo. Like the other proxies, it subscribes on first Instance access, and End
 * unsubscribes and clears the singleton.
 */
using System.Collections.Generic;

public class ProxyBattleResultInfo : ProxyBase
{
    private static ProxyBattleResultInfo _instance;

    public ProxyBattleResultInfo() : base(ProxyType.ProxyBattleResult)
    {
    }

    public static ProxyBattleResultInfo Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ProxyBattleResultInfo();
            }
            return _instance;
        }
        set { _instance = value; }
    }

    public BattleResultInfo battleResultInfo;

    public List<BattleResultInfoData> rewardList;

    public override void End()
    {
        base.End();
        Instance = null;
    }

    //被广播。
    public override void AddListener()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<object>(((ushort)NetEvent.GAME_STARTTO).ToString(), OnStartGameTo);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetEvent.RAS_RAID_GETDATA).ToString(), OnReceiveRewardData);
    }

    public override void ReleaseListener()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<object>(((ushort)NetEvent.GAME_STARTTO).ToString(), OnStartGameTo);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetEvent.RAS_RAID_GETDATA).ToString(), OnReceiveRewardData);
    }

    private void OnReceiveRewardData(MsgBase msg)
    {
        // Each message replaces battleResultInfo and rebuilds rewardList from its dataList,
        // keeping the same entries in the same order.
        battleResultInfo = msg as BattleResultInfo;
        rewardList = new List<BattleResultInfoData>();
        foreach (var no in battleResultInfo.dataList)
        {
            BattleResultInfoData data = new BattleResultInfoData();
            data = no;
            rewardList.Add(data);
        }
    }

    /// <summary>
    /// rewardList stays null until the first raid message, so Clear needs that message first;
    /// battleResultInfo is left unchanged.
    /// </summary>
    public void Clear()
    {
        rewardList.Clear();
    }

    private void OnStartGameTo(object key)
    {
        new NetSendStartGameTo(key.ToString());
    }
}
