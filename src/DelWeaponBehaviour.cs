/*
 * Clears the UI shoot flag, then transitions the controller away from weapon 2010101 for TeamA. It
 * throws that weapon and deletes its UI weapon data before ending the step. The same hard-coded ID
 * is used in all three calls.
 */
using UnityEngine;

public class DelWeaponBehaviour : GuideBehaviourBase
{
    public DelWeaponBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        NewRoom.RoomManager.Inst.uiManager._uiInvokForOutside.isOnShoot = false;
        NewRoom.RoomManager.Inst.ctrl.FPS_TransitionWeapon(2010101, FightTeam.TeamA);
        Fighting.FightSkada.useWeapon.ThrowWeaponByID(2010101);
        NewRoom.RoomManager.Inst.uiManager._uiInvokForOutside.DeletedWeaponsDataByIndex(2010101);
        GuideManager.Inst.RunStepEnd();
    }
}
