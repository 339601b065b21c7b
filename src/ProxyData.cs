using UnityEngine;

/// <summary>
/// 数据代理
/// </summary>
public class ProxyData : ProxyBase
{
    static ProxyData _instance = null;

    /// <summary>
    /// 构造方法
    /// </summary>
    public ProxyData() : base(ProxyType.ProxyData)
    {
    }


    /// <summary>
    /// 实例
    /// </summary>
    public static ProxyData Instance
    {
        set { _instance = value; }
        get
        {
            if (_instance == null)
            {
                // Logged every time a new instance is built, including after Instance has been set
                // to null.
                Debug.Log("[ProxyData Instance]");
                _instance = new ProxyData();
            }
            return _instance;
        }
    }


    /// <summary>
    /// 添加监听
    /// </summary>
    public override void AddListener()
    {
    }

    /// <summary>
    /// 移除监听
    /// </summary>
    public override void ReleaseListener()
    {
    }
}
