/// <summary>
/// Base for guide steps: stores the step config, and OnBehaviour and OnUpdate are empty hooks that
/// subclasses override.
/// </summary>
public class GuideBehaviourBase
{
    protected GuideConfig _data;

    public GuideBehaviourBase(GuideConfig data)
    {
        _data = data;

    }

    public virtual void OnBehaviour()
    {

    }

    public virtual void OnUpdate()
    {
        
    }
}
