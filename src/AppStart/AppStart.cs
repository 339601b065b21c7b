/*
 * Startup stages for the app, plus join outcomes and an update-needed delegate. AppState values
 * are implicit, 0 for DllFinish through 15 for TotalFinish, in declaration order.
 */
using CSUI.Core;
using System;

namespace AppStart
{
    /// <summary>
    /// App 启动状态
    /// </summary>
    public enum AppState
    {
        /// <summary>
        /// Inserting, removing or reordering a member renumbers every member after it. Any stored
        /// or compared number then changes.
        /// </summary>
        DllFinish,                      // dll解压完成
        NoticeDownloadFinish,
        UpdataRunning,                  // 正在执行更新
        UpdataFinish,                   // 更新完毕
        UncompressioningLanguagePackage,        // 语言包正在解压缩
        UncompressionLanguagePackageSuccess,    // 语言包解压缩成功
        UncompressionLanguagePackageFailed,     // 语言包解压缩失败
        LoadingLanguagePackage,                 // 正在加载语言包
        LoadLanguagePackageSuccess,             // 加载语言包成功
        StartSelectGameServer,                  // 开始选择游戏网关
        GameServerReceiveing,                   // 网关获取中....
        Chooseaname,                            // 是否重命名
        GameServerReceiveFinish,                // 网关获取结束
        ParseingXML,                            // 静态资源解析中....
        ParseResourceFinish,                    // 完成静态资源的解析
        TotalFinish,                            // 完成了
    }

    /// <summary>
    /// NONE is 0, so default(JoinType) is NONE. SERVER_MAINTENANCE is 1 and GET_SERVER is 2.
    /// </summary>
    public enum JoinType
    {
        NONE,
        SERVER_MAINTENANCE,
        GET_SERVER,
    }

    namespace Version
    {
        public delegate void NeedUpdate(Version version);
    }

}
