/*
 * Sets the round state to Logout unless it is already TotalEnded, then leaves the game through
 * GameRunningData.exitGame(true).
 */
using UnityEngine;

public class AdvancedGuideOverBehaviour : GuideBehaviourBase
{
    public AdvancedGuideOverBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        if (PhotonTool.roundState != RoundState.TotalEnded)
            PhotonTool.roundState = RoundState.Logout;
        GameRunningData.Instance.exitGame(true);
    }
}
