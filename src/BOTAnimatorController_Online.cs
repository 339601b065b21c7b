/*
 * Drives a bot's third-person animation from control notifications. Init subscribes Stand and
 * Crouch to the AI's notify channel. Each handler, like the Idle and StandFire overrides, edits
 * the shared _blend state and then pushes it to _thirdAnimator.
 */
using UnityEngine;

using Combat.Game;

/// <summary>
/// BOT动画管理器.
/// </summary>
public class BOTAnimatorController_Online : BOTAnimatorController
{
    public BOTAnimatorController_Online()
        : base()
    {
    }

    /// <summary>
    /// 初始化.
    /// </summary>
    public override void Init(AIBase character, object obj)
    {
        base.Init(character, obj);
        // 事件监听
        _ai.notify.add(IdCtrl.Stand, Stand);
        _ai.notify.add(IdCtrl.Crouch, Crouch);
        // Starts upright, so the blend has a defined stance before any Stand or Crouch
        // notification arrives.
        _blend.standType = NewAnimBlend.EStandType.Stand;
    }

    /// <summary>
    /// 角色动作控制：站立
    /// </summary>
    protected void Stand()
    {
        _blend.standType = NewAnimBlend.EStandType.Stand;
        _thirdAnimator.OnAnimationDataChangeBlend(_blend);
    }

    /// <summary>
    /// 蹲姿
    /// </summary>
    protected void Crouch()
    {
        _blend.standType = NewAnimBlend.EStandType.Crouch;
        _thirdAnimator.OnAnimationDataChangeBlend(_blend);
    }

    protected override void Idle()
    {
        BuildData();
        // Clears walking so the lower body settles into the idle blend.
        _blend.isWalk = false;
        _blend.walkType = NewAnimBlend.EWalkType.Idle;
        _thirdAnimator.OnAnimationDataChangeBlend(_blend);
    }

    protected override void StandFire()
    {
        BuildData();
        _blend.isWalk = false;
        _blend.walkType = NewAnimBlend.EWalkType.Idle;
        // Sets the fire pose on the upper body separately; the lower body gets the same idle blend
        // as Idle().
        _thirdAnimator.SetUpperAnimState(NewAnimBlend.EUpperState.FireIdle);
        _thirdAnimator.OnAnimationDataChangeBlend(_blend);
    }
}
