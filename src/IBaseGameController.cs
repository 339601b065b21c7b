/*
 * Combat-notification receiver that also carries a settable integer ID.
 */
using Combat.Controller;

public interface IBaseGameController : ICombatInternalNotify
{
    int ID { get; set; }
}
