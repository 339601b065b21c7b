/*
 * Switches the weapon's attack on trigger. A melee logic also changes its fire mode first, and
 * every logic then changes its attributes.
 */
using Combat.Data;
using static Combat.Data.CombatForm;
using Combat.Enum;
using UnityEngine;
using Combat.Controller.Logic.Append;
using Combat.Controller;
using Combat.Controller.Behaviour;
using Combat.Controller.Logic;

public class CombatAppendChangeAtk : CombatGunAppendBase
{
	public CombatAppendChangeAtk(Combat.Controller.Logic.CombatGunLogicBasic logic, CombatFormUnit unit, CombatPlayer player, EventNotifyBase<ushort> notify) : base(logic, unit, player, notify)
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
		if(_logic is MeleeLogicFirst)
		{
		    MeleeLogicFirst logic = (MeleeLogicFirst)_logic;
		    logic.ChangeFireMode();
		}
		_logic.ChangeAttr();
	}

	public override void Update()
	{

	}
}
