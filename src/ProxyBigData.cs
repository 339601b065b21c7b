/*
 * Queues player level, gold and diamond results as they arrive over BroadcastMsg and reports them
 * to PhonePlatformEvent when Update runs. All three event names share one handler, so the queued
 * BigDataResult's type and coinType fields decide which platform call is made, not the event it
 * came under. Results are reported in arrival order, and GAME_ERD payloads are forwarded to
 * NetSendRaidReborns.
 */
using Broadcast;
using System.Collections;
using System.Collections.Generic;

public class ProxyBigData : ProxyBase
{
    public enum BigDataNet
    {
        /// <summary>
        /// The member names, through ToString, are the broadcast event names these results are sent
        /// under.
        /// </summary>
        NET_RECEIVE_PLAYER_LEVEL_AND_EXP,

        NET_RECEIVE_PLAYER_GOLD,

        NET_RECEIVE_PLAYER_DIAMOND,
    }

    /// <summary>
    /// Field initializers run before the base constructor calls Init, so the queue exists by the
    /// time the listeners are registered.
    /// </summary>
    Queue<BigDataResult> queue = new Queue<BigDataResult>();

    private static ProxyBigData _instance;

    public ProxyBigData() : base(ProxyType.ProxyBigData)
    {

    }

    public static ProxyBigData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ProxyBigData();
            }
            return _instance;
        }
        set { _instance = value; }
    }

    public override void Init()
    {
        base.Init();

    }

    public override void AddListener()
    {
        BroadcastMsg.Instance.AddListener<object>(((ushort)NetEvent.GAME_ERD).ToString(), OnRaidReborns);
        BroadcastMsg.Instance.AddListener<BigDataResult>(BigDataNet.NET_RECEIVE_PLAYER_DIAMOND.ToString(), Receive_BigDataResult);
        BroadcastMsg.Instance.AddListener<BigDataResult>(BigDataNet.NET_RECEIVE_PLAYER_GOLD.ToString(), Receive_BigDataResult);
        BroadcastMsg.Instance.AddListener<BigDataResult>(BigDataNet.NET_RECEIVE_PLAYER_LEVEL_AND_EXP.ToString(), Receive_BigDataResult);
    }

    public override void ReleaseListener()
    {
        BroadcastMsg.Instance.ReleaseListener<object>(((ushort)NetEvent.GAME_ERD).ToString(), OnRaidReborns);
        BroadcastMsg.Instance.ReleaseListener<BigDataResult>(BigDataNet.NET_RECEIVE_PLAYER_DIAMOND.ToString(), Receive_BigDataResult);
        BroadcastMsg.Instance.ReleaseListener<BigDataResult>(BigDataNet.NET_RECEIVE_PLAYER_GOLD.ToString(), Receive_BigDataResult);
        BroadcastMsg.Instance.ReleaseListener<BigDataResult>(BigDataNet.NET_RECEIVE_PLAYER_LEVEL_AND_EXP.ToString(), Receive_BigDataResult);
    }

    public override void End()
    {
        base.End();
        // Sets the backing field directly, with the same effect as clearing Instance.
        _instance = null;
    }

    public override void Update()
    {
        // Drains everything queued since the last Update, oldest first.
        if (queue.Count > 0)
        {
            while (queue.Count > 0)
            {
                BigDataResultSendToSDK(queue.Dequeue());
            }
        }
    }

    private void Receive_BigDataResult(BigDataResult result)
    {
        queue.Enqueue(result);
    }

    private void BigDataResultSendToSDK(BigDataResult result)
    {
        // A level-up passes itemNum to PlatformLevelUp and stops there. Other results are routed
        // by coin type and then by Get or Use, and any other combination is dropped.
        if (result.type == BigDataType.LvUp)
        {
            PhonePlatformEvent.PlatformLevelUp(result.itemNum);
            return;
        }
        if (result.coinType == CoinType.Diamond)
        {
            if (result.type == BigDataType.Get)
            {
                //获得钻石时

                PhonePlatformEvent.PlatformGainCoins(CoinType.Diamond, result.itemNum, result.source);
            }
            else if (result.type == BigDataType.Use)
            {
                //消费钻石时
                PhonePlatformEvent.PlatformConsumeCoins(CoinType.Diamond, result.itemNum, result.source);
            }
        }
        else if (result.coinType == CoinType.Gold)
        {
            // Gold results are reported through the item calls with itemName, while diamond
            // results go through the coin calls.
            if (result.type == BigDataType.Get)
            {
                //获得道具时
                PhonePlatformEvent.PlatformGainItems(result.itemName, result.itemNum, result.source);
            }
            else if (result.type == BigDataType.Use)
            {
                //消费道具时
                PhonePlatformEvent.PlatformUseItems(result.itemName, result.itemNum, result.source);
            }
        }
    }


    private void OnRaidReborns(object key)
    {
        new NetSendRaidReborns(key.ToString());
    }
}
