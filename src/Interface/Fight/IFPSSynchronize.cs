using ExitGames.Client.Photon;
namespace Interface.Fight
{
    /// <summary>
    /// This is the send side of character sync. It is also updated every frame and cleared through
    /// its base interfaces.
    /// </summary>
    public interface IFPSSynchronize : IClear, IPhotonSerializeViewWirteRead, IUpdate
    {
        /// <summary>
        /// 角色初始化
        /// </summary>
        void Sync_Initialize(object[] data);
        /// <summary>
        /// 角色复活
        /// </summary>
        void Sync_Reborn(object[] data);
        /// <summary>
        /// 角色切换武器
        /// </summary>
        /// <param name="data"></param>
        void Sync_TransitionWeapon(object[] data);
        /// <summary>
        /// 播放动作
        /// </summary>
        /// <param name="data"></param>
        void Sync_UpperAnim(object[] data);
        /// <summary>
        /// 角色开火,Photon行为
        /// </summary>
        void Sync_Fire(object[] data);
        /// <summary>
        /// 角色捡起行为，Photon行为
        /// </summary>
        /// <param name="data"></param>
        void Sync_PickupWpon(object[] data);
        /// <summary>
        /// 角色丢武器，Photon行为
        /// </summary>
        /// <param name="data"></param>
        void Sync_ThrowWpon(object[] data);
        /// <summary>
        /// 伤害
        /// </summary>
        /// <param name="data"></param>
        void Sync_DoDamage(object[] data);        
        /// <summary>
        /// 感染者加速，Photon行为
        /// </summary>
        /// <param name="data"></param>
        void Sync_ZombieSpeedUP(object[] data);
        /// <summary>
        /// 换枪
        /// </summary>
        /// <param name="data"></param>
        void Sync_ReplaceEvent(object[] data);
        /// <summary>
        /// 伤害怪物或者NPC行为
        /// </summary>
        /// <param name="data"></param>
        void Sync_DamageNPC(object[] data);
        /// <summary>
        /// 队伍提示信息
        /// </summary>
        /// <param name="data"></param>
        void Sync_NotifyTeam(object[] data);
    }
}
