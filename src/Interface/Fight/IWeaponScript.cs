using Fighting;
namespace Interface.Fight
{
    /// <summary>
    /// 武器行为接口
    /// </summary>
    public interface IWeaponScript
    {
        /// <summary>
        /// 当前武器
        /// </summary>
        FightRunData curWpon { get; set; }
        /// <summary>
        /// 开火
        /// </summary>
        /// <param name="firetarget">开火目标点</param>
        /// <param name="collider">整个碰撞体，用于检测伤害</param>
        /// <param name="isMine">是否自己</param>
        void Fire(UnityEngine.Vector3[] firetarget, UnityEngine.Collider[] collider, bool isMine);
    }
}
