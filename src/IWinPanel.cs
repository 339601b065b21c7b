using UnityEngine;

/// <summary>
/// Sub-panel lifecycle: InitPanel, then OpenPanel and ClosePanel, with UpdateData to refresh
/// contents.
/// </summary>
public interface IWinPanel{

    /// <summary>
    /// 初始化Panel
    /// </summary>
    void InitPanel();

    /// <summary>
    /// 打开Panel
    /// </summary>
    void OpenPanel();

    /// <summary>
    /// 关闭Panel
    /// </summary>
    void ClosePanel();

    /// <summary>
    /// 更新数据Panel
    /// </summary>
    void UpdateData();
}
