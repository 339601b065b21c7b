/*
 * Form-switch add-on. Trigger first pushes the held weapon's dynamic data back with SyncDynData,
 * then asks EquipTool for the form after the current one. It broadcasts EQUIP_CHANGE_FORM with the
 * weapon's container data and ends with a global UPDATA_EQUIP so equipment displays refresh.
 * Update, the wait check and the animation hook do nothing.
 */
using Combat;
using Combat.Controller.Logic;
using Combat.Controller.Logic.Append;
using Combat.Data;
using static Combat.Data.CombatForm;
using Combat.Enum;
using Combat.Game;

public class CombatAppendSniperComboLogic : CombatGunAppendBase
{
	public CombatAppendSniperComboLogic(CombatGunLogicBasic logic, CombatFormUnit unit, Combat.Data.CombatPlayer player, EventNotifyBase<ushort> notify):
        base(logic, unit, player, notify)
	{

	}

	public override void Update()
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
		if (this._unit != null)
		{
			FightRunData weaponAtHand = CombatTool.firstCache.GetWeaponAtHand(this._unit.wponID);
            if (weaponAtHand != null)
            {
                weaponAtHand.SyncDynData();
            }
		}
		EquipformType nextFormType = EquipTool.GetNextFormType(this._logic.Cur.formType);
		Equipcontainer dataByID = VirtualData.Inst.con.GetDataByID(this._logic.Cur.wponID);
        _notify.broadcast<Equipcontainer, EquipformType>((ushort)ModelEvent.EQUIP_CHANGE_FORM, dataByID, nextFormType);
        EventNotify.Broadcastmsg((ushort)GameEvent.UPDATA_EQUIP);
	}
}
