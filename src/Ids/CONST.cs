/// <summary>
/// Holder of the CONST.RPC ids.
/// </summary>
public class CONST
{
    public enum RPC
    {
        DAMAGE = IdCtrl.GrenderDamage,
    }
}
