using Interface;
using UnityEngine;

/// <summary>
/// 战斗时UI可能出现的组件(比如战局提示和小地图等同于组件)
/// </summary>
public interface IUIFightComponent : IUpdate
{
    /// <summary>
    /// 组件初始化
    /// </summary>
    void Init();
    /// <summary>
    /// 组件关闭
    /// </summary>
    void Close();
}
