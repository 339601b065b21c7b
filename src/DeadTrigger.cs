/// <summary>
/// Fires its trigger skill once the target reports dead, and returns whether it fired.
/// </summary>
public class DeadTrigger : TriggerBase
{
    public override bool CheckCondition()
    {
        if (trigTarget.IsDie())
        {
            Trigger();
            return true;
        }
        return false;
    }
}
