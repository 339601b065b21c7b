/*
 * A sling-shot attachment that fires through SlingShotLogicFirst. Trigger checks reload, pause and
 * bullet readiness, then schedules the next shot, spends one cartridge and announces the fire
 * state.
 */
using Combat.Data;
using static Combat.Data.CombatForm;
using Combat.Enum;
using UnityEngine;
using Combat.Controller.Logic.Append;
using Combat.Controller;
using Combat.Controller.Behaviour;

public class CombatAppendBowvs : CombatGunAppendBase
{
	public CombatAppendBowvs(Combat.Controller.Logic.CombatGunLogicBasic logic, CombatFormUnit unit, CombatPlayer player, EventNotifyBase<ushort> notify) : base(logic, unit, player, notify)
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
		// A direct cast, so attaching this to any other logic type throws InvalidCastException on
		// trigger.
		Combat.Controller.Logic.SlingShotLogicFirst logic = (Combat.Controller.Logic.SlingShotLogicFirst)_logic;
		if (_unit == null || logic.Reloading || logic.pause)
			return;

		// Check Prepare Bullet
		if (!logic.CanFire())
			return;
		
		if (!logic.OnWaitFire(_unit))
		{
			// The fire speed is in milliseconds: with fspeed 500 the next shot is allowed 0.5 s
			// from now.
			_logic.SetNextFireTime(Time.realtimeSinceStartup + _unit.dyn.att.fspeed * 0.001f);
			logic.Cur.dyn.MinusCartridge();
			EventNotify.Broadcastmsg((ushort)EventNotifyMsg.Event_BulletChanged);
			
			_logic.OnFireStart();
			_notify.broadcast((ushort)PhotonMessageID.Drop, _unit.attr.fspeed);
			_notify.broadcast((ushort)PhotonMessageID.RifleState, new object[] { (byte)RifleState.OnfireState, (byte)RifleAction.LatencyRifle });
		}
	}
	
	private void Fire()
	{
	}

	public override void Update()
	{
	}
}
