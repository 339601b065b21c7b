using UnityEngine;

/// <summary>
/// Drone contract. UAVFactory calls Initialize only on newly created drones, not on drones already
/// held by UavManager.
/// </summary>
public interface IUAVController
{
    /// <summary>
    /// 初始化的工作：设置默认值，加载属性
    /// </summary>
    /// <param name="ba">无人机主人</param>
    /// <param name="property">加载的属性数组</param>
    void Initialize(Combat.Controller.BasicController ba, object[] data, int[] property);
    /// <summary>
    /// 开始动作行为模式
    /// </summary>
    void StartActionMode();
    /// <summary>
    /// 开始功能行为模式
    /// </summary>
    void StartFunctionMode();
    /// <summary>
    /// 被摧毁
    /// </summary>
    void Died();
}
