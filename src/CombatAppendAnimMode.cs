/*
 * Like the plain animation attachment but without the weapon data sync. Each trigger marks it
 * active and broadcasts the blast sound and animation 0, and it never waits to fire.
 */
using Combat.Data;
using static Combat.Data.CombatForm;
using Combat.Enum;
using UnityEngine;
using Combat.Controller.Logic.Append;
using Combat.Controller;

public class CombatAppendAnimMode : CombatGunAppendBase
{
	public CombatAppendAnimMode(Combat.Controller.Logic.CombatGunLogicBasic logic, CombatFormUnit unit, CombatPlayer player, EventNotifyBase<ushort> notify) : base(logic, unit, player, notify)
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
		_doing = true;
        _notify.broadcast((ushort)PhotonMessageID.VoiceShow, _unit.perf.blastSound, -1);
		_notify.broadcast((ushort)PhotonMessageID.Anim, 0);
	}

	public override void Update()
	{
	}
}
