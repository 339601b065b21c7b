/*
 * When a pvp session exists, des "0" hides the guide UI root and any other value shows it. In an
 * advanced guide scene the part is then ended by broadcast. In a plain guide scene the step is
 * ended, and in any other scene it stays open.
 */
using UnityEngine;

public class ChangeShootBehaviour : GuideBehaviourBase 
{
	public ChangeShootBehaviour(GuideConfig data)
		: base(data)
	{

	}	

	public override void OnBehaviour()
	{
		base.OnBehaviour();
		string term = _data.des;
		if (PhotonTool.pvp != null) {
				if (term == "0") {
						PhotonTool.pvp.guide.HideUIRoot ();
				} else {
						PhotonTool.pvp.guide.ShowUIRoot ();
				}
		}

        if (GuideManager.Inst.IsAdvancedGuideScene() )
        {
            Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
        }
        else if (GuideManager.Inst.IsGuideScene())
		    GuideManager.Inst.RunStepEnd();
	}

		
}
