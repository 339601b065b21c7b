/*
 * Base for the proxies. The constructor that takes a ProxyType stores it and runs Init, which
 * registers the subclass's listeners, and End removes them again; the _addListener flag makes each
 * step run only once per state change.
 */
using System;

/// <summary>
/// 所有Proxy的基类
/// </summary>
public class ProxyBase : IDisposable
{
    protected ProxyType _proxyType;
    /// <summary>
    /// True while AddListener has run and ReleaseListener has not, so repeated Init or End calls
    /// never subscribe or unsubscribe twice.
    /// </summary>
    protected bool _addListener;

    /// <summary>
    /// Does not call Init, so nothing is subscribed.
    /// </summary>
    public ProxyBase()
    {
    }

    public ProxyBase(ProxyType proxyType)
    {
        _proxyType = proxyType;
        Init();
    }

    /// <summary>
    /// 返回ProxyType
    /// </summary>
    public ProxyType ProxyType
    {
        get
        {
            return _proxyType;
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public virtual void Init()
    {
        AddListenering();
    }


    /// <summary>
    /// 更新【如果需要】
    /// </summary>
    public virtual void Update()
    {
    }

    private void AddListenering()
    {
        if (!_addListener)
        {
            AddListener();
            _addListener = true;
        }
    }

    private void RemoveListenering()
    {
        if (_addListener)
        {
            ReleaseListener();
            _addListener = false;
        }
    }

    /// <summary>
    /// 添加广播监听
    /// </summary>
    public virtual void AddListener()
    {
    }

    /// <summary>
    /// 移除广播监听
    /// </summary>
    public virtual void ReleaseListener()
    {
    }


    /// <summary>
    /// 反初始化
    /// </summary>
    public virtual void End()
    {
        RemoveListenering();
    }

    /// <summary>
    /// Only suppresses finalization; listeners are removed through End.
    /// </summary>
    public void Dispose()
    {
        GC.SuppressFinalize(this);
    }
}
