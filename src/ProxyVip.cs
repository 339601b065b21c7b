/*
 * Caches the player's VIP state from server S_VIP_INFO messages and exposes it together with VIP
 * table lookups. RefreshData copies level, experience and remaining activation seconds from each
 * message, turning the seconds into an absolute deadline so Activation can be checked against the
 * current clock. Properties that read table data go through XmlsManager with the cached level. End
 * clears the singleton so a fresh instance starts from the constructor defaults.
 */
using Broadcast;
using UnityEngine;

public class ProxyVip : ProxyBase
{
    private static ProxyVip _instance;

    /// <summary>
    /// 激活vip，剩余激活时间，秒
    /// </summary>
    int _activationSecond;

    /// <summary>
    /// 激活到期时间
    /// </summary>
    System.DateTime _activationTime;

    int _curVipExp;

    int _nextLevVipExp;

    /// <summary>
    /// 当前的vip等级
    /// </summary>
    int _curVipLevel;

    int _itemOneId;

    int _itemTwoId;

    private int _actMouthCardTime;

    private bool _showMouthCard;

    /// <summary>
    /// 初始化过数据。
    /// </summary>
    bool _initServer;

    public ProxyVip() : base(ProxyType.ProxyVip)
    {
        _activationSecond = 0;
        _curVipExp = 0;
        _curVipLevel = 0;
        _actMouthCardTime = 2592000;
        _showMouthCard = true;
        _itemOneId = 1;
        _itemTwoId = 2;
    }

    #region 属性

    #region 单例

    public static ProxyVip Instance
    {
        set { _instance = value; }

        get
        {
            if (_instance == null)
            {
                _instance = new ProxyVip();
            }
            return _instance;
        }
    }

    #endregion

    public Vipprivilege CurVipPData { get { return XmlsManager.Inst.vipP.GetDataByLevel(CurVipLevel); } }

    public Vip CurVipData { get { return XmlsManager.Inst.vip.getDataByLevel(CurVipLevel); } }

    /// <summary>
    /// True only while the stored deadline is later than the current local time.
    /// </summary>
    public bool Activation { get { return _activationTime.CompareTo(System.DateTime.Now) > 0; } }

    public System.DateTime ActivationTime { get { return _activationTime; } }

    /// <summary>
    /// 从服务器拿个经验值，没什么猫腻
    /// </summary>
    public int CurVipExp { get { return _curVipExp; } }


    public int NextLevVipExp { get { return _nextLevVipExp; } }

    /// <summary>
    /// 当前Vip等级
    /// </summary>
    public int CurVipLevel { get { return _curVipLevel; } }

    /// <summary>
    /// Reports the cached level while activation is live and 0 once it has lapsed.
    /// </summary>
    public int CurActVIPLevel
    {
        get
        {
            if (Activation)
            {
                return CurVipLevel;
            }
            else
            {
                return 0;
            }
        }
    }
    #endregion

    public int ItemOneId { get { return _itemOneId; } }

    public int ItemTwoId { get { return _itemTwoId; } }

    public int ActMouthCardTime { get { return _actMouthCardTime; } }

    public bool ShowMouthCard
    {
        get { return _showMouthCard; }
    }

    #region override

    public override void End()
    {
        base.End();
        Instance = null;
    }

    public override void AddListener()
    {
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort) ServiceEvent.S_VIP_INFO).ToString(), RefreshData);
    }

    public override void ReleaseListener()
    {
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort) ServiceEvent.S_VIP_INFO).ToString(), RefreshData);
    }

    #endregion

    void RefreshData(MsgBase msg)
    {
        // A direct cast, so a message of another type throws InvalidCastException rather than
        // yielding null.
        var mData = (MsgVipInfoData) msg;

        var mCustomVipData = mData.data;
        var isVipLevelUp = false;
        if (_initServer && (mCustomVipData.CurVipLev > _curVipLevel))
        {
        }

        // The player record is updated before the platform event so the event reads the new level.
        GameProData.Inst().player.me.curVipleve = mCustomVipData.CurVipLev;

        PhonePlatformEvent.vipLeveUp(GameProData.Inst().player.me.curVipleve);
        // 为代理类赋值各种各样的猫腻
        _curVipLevel = mCustomVipData.CurVipLev;
        _curVipExp = mCustomVipData.CurExp;
        _nextLevVipExp = mCustomVipData.NextLevExp;
        _activationSecond = mCustomVipData.ActivationSecond;
        // Remaining seconds become a deadline at receipt; 3600 received now gives a deadline one
        // hour from now.
        _activationTime = System.DateTime.Now.AddSeconds(_activationSecond);

        // 初始化通讯数据
        _initServer = true;

        // 如果需要提示并且主界面已经创建，则进行一个开心松散地弹出奖励提示
        if (isVipLevelUp && CSUI.Core.UIManager.GetInstance().GetGameWindow(HudType.WinMainMenu) != null)
        {
            WinMainMenu.Instance.HandleVipLevelUp();
        }
    }

    public Vipactivation GetActivationData(int iId)
    {
        return XmlsManager.Inst.vipactivation.GetDataById(iId);
    }

    /// <summary>
    /// 下一级Vip的VIPData
    /// </summary>
    /// <returns></returns>
    public Vip NextLevelVipdata()
    {
        return XmlsManager.Inst.vip.getDataByLevel(NextLevel);
    }

    /// <summary>
    /// Clamped at the table maximum: below it returns level + 1, at or above it returns the current
    /// level.
    /// </summary>
    public int NextLevel
    {
        get
        {
            if (_curVipLevel < XmlsManager.Inst.vip.maxVipLevel)
                return _curVipLevel + 1;
            return _curVipLevel;
        }
    }

    public Vip GetVipDataByLevel(int level)
    {
        return XmlsManager.Inst.vip.getDataByLevel(level);
    }

    /// <summary>
    /// Clamps into 1 to maxVipLevel: 0 gives 1, and maxVipLevel + 3 gives maxVipLevel.
    /// </summary>
    public int CheckMaxLevel(int useLevel)
    {
        if (useLevel < 1)
        {
            return 1;
        }
        if (useLevel < XmlsManager.Inst.vip.maxVipLevel)
        {
            return useLevel;
        }

        return XmlsManager.Inst.vip.maxVipLevel;
    }
}
