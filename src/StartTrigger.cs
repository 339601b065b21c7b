/*
 * Fires its skill whenever its condition is checked and always reports met.
 */
using Broadcast;

public class StartTrigger : TriggerBase
{
    public override void Trigger()
    {
        base.Trigger();
    }

    public override bool CheckCondition()
    {
        Trigger();
        return true;
    }
}
