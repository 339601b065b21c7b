/// <summary>
/// Runs only the base behaviour; it adds no action and does not end the step.
/// </summary>
public class CheckClickBehaviour : GuideBehaviourBase
{

    public CheckClickBehaviour(GuideConfig data)
        : base(data)
    {
    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
    }
}
