/*
 * Starts an async load of the "BattleToMainMenu" level when the config is not null; otherwise it
 * does nothing, and the step is not ended here.
 */
using UnityEngine;

public class EnterMainScenceBehaviour : GuideBehaviourBase
{
    public EnterMainScenceBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        if (_data != null)
        {
            GameRunningData.Instance.LoadLevelAsync("BattleToMainMenu");
        }
        else
        {
        }
    }
}
