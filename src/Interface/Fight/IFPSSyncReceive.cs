using ExitGames.Client.Photon;
namespace Interface.Fight
{
    /// <summary>
    /// This is the receive side that matches the Sync_ calls of IFPSSynchronize. Each payload must
    /// be read in the order its sender wrote it.
    /// </summary>
    public interface IFPSSyncReceive
    {
        /// <summary>
        /// Sync模型初始化
        /// </summary>
        void SyncReceive_Initialize(object[] data);
        /// <summary>
        /// Sync模型复活
        /// </summary>
        void SyncReceive_Reborn(object[] data);
        /// <summary>
        /// Sync模型切换武器
        /// </summary>
        /// <param name="data"></param>
        void SyncReceive_TransitionWeapon(object[] data);
        /// <summary>
        /// Sync播放动作
        /// </summary>
        /// <param name="data"></param>
        void SyncReceive_UpperAnim(object[] data);
        /// <summary>
        /// Sync角色开火
        /// </summary>
        void SyncReceive_Fire(object[] data);
        /// <summary>
        /// Sync角色开火动作同步
        /// </summary>
        /// <param name="data"></param>
        void SyncReceive_PickUpWpon(object[] data);
        /// <summary>
        /// Sync角色丢武器
        /// </summary>
        /// <param name="data"></param>
        void SyncReceive_ThrowWpon(object[] data);
        /// <summary>
        /// Sync伤害
        /// </summary>
        /// <param name="data"></param>
        void SyncReceive_DoDamage(object[] data);
        /// <summary>
        /// Sync拆炸弹
        /// </summary>
        /// <param name="data"></param>
        void SyncReceive_FixingBomb(object[] data);
        /// <summary>
        /// Sync感染者加速行为
        /// </summary>
        /// <param name="data"></param>
        void SyncReceive_ZombieSpeedUp(object[] data);
        /// <summary>
        /// sync换武器
        /// </summary>
        /// <param name="data"></param>
        void SyncReceive_ReplaceEvent(object[] data);
        /// <summary>
        /// Sync伤害怪物以及NPC的行为
        /// </summary>
        /// <param name="data"></param>
        void SyncReceive_DamageNPC(object[] data);
    }
}
