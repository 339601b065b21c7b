/*
 * An attachment whose trigger syncs the in-hand weapon's dynamic data from the first player's
 * cache, marks itself active, and broadcasts the blast sound and animation 0. Wait checks and
 * per-frame updates do nothing.
 */
using Combat;
using Combat.Data;
using static Combat.Data.CombatForm;
using Combat.Enum;
using UnityEngine;
using Combat.Controller.Logic.Append;
using Combat.Controller;

public class CombatAppendAnim : CombatGunAppendBase
{
	public CombatAppendAnim(Combat.Controller.Logic.CombatGunLogicBasic logic, CombatFormUnit unit, CombatPlayer player, EventNotifyBase<ushort> notify) : base(logic, unit, player, notify)
    {
    }

    public override void OnAnimationClipPlayEnded(AnimState state)
    {
        
    }

    public override bool OnWaitFire()
    {
        return false;
    }

    public override void Trigger()
    {
        if (_unit != null)
        {
			// Looks the weapon up by the unit's weapon ID; nothing is synced when it isn't in
			// hand.
			FightRunData data = CombatTool.firstCache.GetWeaponAtHand(_unit.wponID);
			if (data != null)
			{
				data.SyncDynData();
			}
        }

        _doing = true;

        _notify.broadcast((ushort)PhotonMessageID.VoiceShow,_unit.perf.blastSound,-1);
        _notify.broadcast((ushort)PhotonMessageID.Anim, 0);
    }

    public override void Update()
    {
        
    }
}
