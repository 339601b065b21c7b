/*
 * Applies a skill at once. Init sets up the behavior and then calls Trigger, so hit checks, damage
 * and the end callback all happen inside the Init call.
 */
using UnityEngine;
using Broadcast;

public class EasyBehavior : AttackBehavior
{
    /// <summary>
    /// 普通效果--直接对敌人产生效果
    /// </summary>
    public EasyBehavior()
    {
    }

    public override void Init(int attackerId, Pveskilldata skillData, Callback callBack, bool isTrigger)
    {
        base.Init(attackerId, skillData, callBack, isTrigger);
        //如果是简单的直接效果--直接计算命中，直接出伤
        Trigger();
    }

    /// <summary>
    /// Has no per-frame work, because the whole attack finishes during Init.
    /// </summary>
    public override void Update()
    {
         
    }

    public override void Trigger()
    {
        base.Trigger(); 
        AttackEnd();
    }

    public override void AttackEnd()
    {
        base.AttackEnd();
    }
}
