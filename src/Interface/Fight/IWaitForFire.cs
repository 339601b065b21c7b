using Fighting;
namespace Interface.Fight
{
    /// <summary>
    /// 武器等待开火
    /// </summary>
    public interface IWaitForFire
    {
        /// <summary>
        /// The manager is injected the same way as in IFire.
        /// </summary>
        FightWeaponManager fwm { get; set; }
        /// <summary>
        /// 等待开火
        /// </summary>
        /// <returns></returns>
        bool OnWaitFire(FightWeaponScript wpon);
    }
}
