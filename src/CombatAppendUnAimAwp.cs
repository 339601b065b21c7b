/*
 * Single-shot fire add-on for a SubmachineGunLogicFirst logic. Trigger refuses while reloading,
 * while paused, when CanFire fails, or when the logic reports waiting. Otherwise it sets the next
 * fire time, spends one cartridge, and starts the shot events and animation.
 */
using Combat.Controller.Logic;
using Combat.Controller.Logic.Append;
using static Combat.Data.CombatForm;
using Combat.Enum;
using Combat.Game;
using UnityEngine;

public class CombatAppendUnAimAwp : CombatGunAppendBase
{
	public CombatAppendUnAimAwp(CombatGunLogicBasic logic, CombatFormUnit unit, Combat.Data.CombatPlayer player, EventNotifyBase<ushort> notify):
        base(logic, unit, player, notify)
	{

	}

	public override void OnAnimationClipPlayEnded(AnimState state)
	{
	}

	public override bool OnWaitFire()
	{
		return this._logic.OnWaitFire(this._unit);
	}

	public override void Trigger()
	{
		// A direct cast, so a logic of any other type throws InvalidCastException here.
		SubmachineGunLogicFirst submachineGunLogicFirst = (SubmachineGunLogicFirst)this._logic;
        if (_unit == null || submachineGunLogicFirst.Reloading || submachineGunLogicFirst.pause)
        {
            return;
        }
        if (!submachineGunLogicFirst.CanFire())
        {
            return;
        }
        if (!OnWaitFire())
        {
            // fspeed is scaled by 0.001: a value of 1200 blocks the next shot for 1.2 seconds of
            // real time.
            _logic.SetNextFireTime(Time.realtimeSinceStartup + _unit.dyn.att.fspeed * 0.001f);
            submachineGunLogicFirst.Cur.dyn.MinusCartridge();
            EventNotify.Broadcastmsg((ushort)GameEvent.UPDATA_EQUIP);
            _logic.OnFireStart();
            _notify.broadcast<int>((ushort)ModelEvent.SHOOT, _unit.attr.fspeed);
            _notify.broadcast<object[]>((ushort)ModelEvent.ANIMATION_PLAY, new object[2] { (byte)3, (byte)0 });
        }
	}

	public override void Update()
	{
	}
}
