/*
 * Only sets the isGoBackMainByStep flag; it skips base.OnBehaviour and leaves the step open.
 */
using UnityEngine;


public class BackMainScenceBehaviour : GuideBehaviourBase
{
	public BackMainScenceBehaviour(GuideConfig data)
		: base(data)
	{

	}

	public override void OnBehaviour()
	{
		GuideManager.Inst.GuideMsgManager.isGoBackMainByStep = true;
	}
}
