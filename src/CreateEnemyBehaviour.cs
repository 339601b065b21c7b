/*
 * Broadcasts GUIDE_CREATE_GUIDE_BOT with the raw des string and leaves the step open.
 */
using UnityEngine;
using Broadcast;


public class CreateEnemyBehaviour : GuideBehaviourBase 
{
    public CreateEnemyBehaviour(GuideConfig data)
		: base(data)
	{

	}	

    public override void OnBehaviour()
	{
		base.OnBehaviour();
        Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_CREATE_GUIDE_BOT.ToString(),_data.des);
	}

		
}
