namespace Interface.Fight
{
    /// <summary>
    /// 战斗基础模型接口
    /// </summary>
    public interface IBasicModel
    {
        /// <summary>
        /// Send_EnterBattle, Send_GetRpcCache and Send_Ready are the outgoing requests, while the
        /// On and Recevie methods handle the replies and events.
        /// </summary>
        void Send_EnterBattle();
        void Send_GetRpcCache();
        void Send_Ready();
        /// <summary>
        /// The payloads are untyped object arrays, so the layout of each one is set by its sender.
        /// </summary>
        void Recevie_EnterBattle(object[] data);
        /// <summary>
        /// 设置本地角色队伍名
        /// </summary>
        /// <param name="data"></param>
        void OnSetTeam(object[] data);
        /// <summary>
        /// 显示准备界面
        /// </summary>
        void OnShowReadyWin(object[] data);
        /// <summary>
        /// 准备界面结束
        /// </summary>
        void OnShowReadyWinEnd();
        /// <summary>
        /// 自己复活
        /// </summary>
        void OnSelfReborn();
        /// <summary>
        /// 游戏正式开始
        /// </summary>
        void OnGameStar();
        /// <summary>
        /// 自己死亡
        /// </summary>
        void OnSelfDie();
        /// <summary>
        /// 别人死亡
        /// </summary>
        /// <param name="data"></param>
        void OnOtherPlayerDie(object[] data);
        /// <summary>
        /// 回合结束
        /// </summary>
        /// <param name="data"></param>
        void OnRoundEnd(object[] data);
        /// <summary>
        /// 这局游戏结束
        /// </summary>
        /// <param name="data"></param>
        void OnTotalRoundEnd(object[] data);
        /// <summary>
        /// 列表销毁,玩家加入房间
        /// </summary>
        void OnPlayerJoinRoom(object[] data);
        /// <summary>
        /// 玩家离开房间
        /// </summary>
        /// <param name="data"></param>
        void OnPlayerLeaveRoom(object[] data);
    }
}
