using ExitGames.Client.Photon;
namespace Interface.Fight
{
    /// <summary>
    /// isMine separates the locally owned character from remote copies.
    /// </summary>
    public interface IFPSRpc
    {
        /// <summary>
        /// 检查是否是我的角色
        /// </summary>
        bool isMine { get; }
        /// <summary>
        /// RPC初始化
        /// </summary>
        /// <param name="data"></param>
        void RPC_Initialize(object[] data);
        /// <summary>
        /// RPC播放动画
        /// </summary>
        /// <param name="data"></param>
        void RPC_UpperAnim(object[] data);
        /// <summary>
        /// RPC播放动画: the state as a byte and the killer id (-1 for a death act)
        /// </summary>
        void RPC_UpperAnim(NewAnimBlend.EUpperState state, int killerId);
        /// <summary>
        /// RPC角色复活
        /// </summary>
        void RPC_Reborn(object[] data);
        /// <summary>
        /// RPC切换武器
        /// </summary>
        /// <param name="data"></param>
        /// <param name="teamName"></param>
        void RPC_TransitionWeapon(object[] data, FightTeam teamName);
        /// <summary>
        /// RPC角色开火
        /// </summary>
        void RPC_Fire(object[] data);
        /// <summary>
        /// RPC角色开火动作同步
        /// </summary>
        /// <param name="data"></param>
        void RPC_PickUpWpon(object[] data);
        /// <summary>
        /// RPC丢抢行为
        /// </summary>
        /// <param name="data"></param>
        /// <param name="ownerID"></param>
        void RPC_ThrowWpon(object[] data, int ownerID);
        /// <summary>
        /// 伤害
        /// </summary>
        /// <param name="data"></param>
        void RPC_DoDamage(object[] data);
        /// <summary>
        /// 按C4包
        /// </summary>
        /// <param name="data"></param>
        void RPC_FixingBomb(object[] data);
        /// <summary>
        /// 其他事件
        /// </summary>
        /// <param name="data"></param>
        void RPC_OtherEvent(object[] data);
        /// <summary>
        /// 感染者加速
        /// </summary>
        /// <param name="data"></param>
        void RPC_ZombieSpeedUP(object[] data);
        /// <summary>
        /// 换枪相关
        /// </summary>
        /// <param name="data"></param>
        void RPC_ReplaceEvent(object[] data);
        /// <summary>
        /// 伤害怪物以及NPC
        /// </summary>
        /// <param name="data"></param>
        void RPC_DamageNPC(object[] data);
        /// <summary>
        /// 流舟输送的技能提示
        /// </summary>
        /// <param name="data"></param>
        void RPC_NotifyTM(object[] data);
    }
}
