/// <summary>
/// Ids and constants read through ENotify.*.
/// </summary>
public class ENotify
{
    /// <summary>
    /// Ids run 21400 plus position, from 21400 to 21407; SkinMgrDamage at 1504 stands outside that
    /// run.
    /// </summary>
    public const int ChangeMoveCtrlAgentAngular = 21400;
    public const int CreateGrenderDameage = 21401;
    public const int PlayDeadAni = 21402;
    public const int PlayHurtSound = 21403;
    public const int ChangeBornFeedTrigger = 21404;
    public const int CanHitEffect = 21405;
    public const int ChangeFireTrigger = 21406;
    public const int ChangeReloadTrigger = 21407;
    public const int SkinMgrDamage = 1504;
}
