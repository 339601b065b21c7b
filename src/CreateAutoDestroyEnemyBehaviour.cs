/*
 * Broadcasts GUIDE_CREATE_AUTO_DESTROY_BOT with the raw des string as its argument; the guide step
 * is not ended here.
 */
using UnityEngine;
using Broadcast;

/// <summary>
/// 创建自动销毁的敌人（给充能仓用）
/// </summary>
public class CreateAutoDestroyEnemyBehaviour : GuideBehaviourBase
{
    public CreateAutoDestroyEnemyBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_CREATE_AUTO_DESTROY_BOT.ToString(), _data.des);
    }
}
