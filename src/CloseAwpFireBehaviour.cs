/*
 * Finds the "__Room" object, presses its GameFightUiManager's close-field button in code, and ends
 * the guide step.
 */
using UnityEngine;

public class CloseAwpFireBehaviour : GuideBehaviourBase
{
    public CloseAwpFireBehaviour(GuideConfig data)
        : base(data)
    {
        
    }
    
    public override void OnBehaviour()
    {
        base.OnBehaviour();

        GameObject.Find("__Room").transform.GetComponent<GameFightUiManager>().ClickCloseFieldBtn();
        GuideManager.Inst.RunStepEnd();
    }
}
