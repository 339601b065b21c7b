/*
 * Scope add-on: each Trigger toggles between the Aug and Normal FOV states. It also switches the
 * weapon logic to its other form unit through ChangeAttr, so zoomed and unzoomed attributes
 * alternate with the view. The FOV manager is taken from the first fight controller at
 * construction and is updated every frame.
 */
using Combat;
using Combat.Controller;
using Combat.Controller.Logic.Append;
using static Combat.Data.CombatForm;
using Combat.Enum;

public class CombatAppendMirrorLogic : CombatGunAppendBase
{
	private bool _open;

	private FightFOVManager fovManager;

	public CombatAppendMirrorLogic(Combat.Controller.Logic.CombatGunLogicBasic logic, CombatFormUnit unit, Combat.Data.CombatPlayer player, EventNotifyBase<ushort> notify):
        base(logic, unit, player, notify)
	{
        fovManager = ((FightController)CombatTool.first).fov;
		fovManager.SetCameraFov(this._logic.Cur.dyn.att.zinaccuracy1 / 1000, this._logic.Cur.dyn.att.zinaccuracy2 / 1000);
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
		if (!this._open)
		{
			SetFightFOV(EFOVState.Aug);
		}
		else
		{
			SetFightFOV(EFOVState.Normal);
		}
		this._logic.ChangeAttr();
		this._open = !this._open;
	}

	public void ResetMirror()
	{
		this._open = false;
		// Sets only the flag and the FOV; it does not call ChangeAttr.
		SetFightFOV(EFOVState.Normal);
	}

	public override void Update()
	{
		if (this.fovManager != null)
		{
			this.fovManager.Update();
		}
	}

	public void SetFightFOV(EFOVState fovState)
    {
        fovManager.SetFOVState(fovState);
    }
}
