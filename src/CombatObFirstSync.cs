/*
 * Forwards observer-side updates and walk or stand states to a first-person FPS controller.
 * OnFixedUpdate and OnUpdate drive its physics step and its judgement step.
 */
using UnityEngine;
using Combat.Controller;
using Combat.Controller.Move;
using Combat.Data;

public class CombatObFirstSync {

    FightController ctrl;
    CombatFPSController combatFPSCtrl;

    public CombatObFirstSync(FightController fightController, CombatFPSController fpsCtrl )
    {
        this.ctrl = fightController;
        this.combatFPSCtrl = fpsCtrl;
    }

    internal void SyncWalkType(NewAnimBlend.EWalkType walkType)
    {
        // Walking is true only for the Walk type; every other type sets it false.
        combatFPSCtrl.Walking = walkType == NewAnimBlend.EWalkType.Walk;
    }

    public void OnFixedUpdate() {
        combatFPSCtrl.FixedUpdate();
    }

    public void OnUpdate() {
        combatFPSCtrl.UpdateForJudge();
    }

    internal void SyncStandType(NewAnimBlend.EStandType standType)
    {
        combatFPSCtrl.SetStandStateForJudgeFirst(standType);
    }
}
