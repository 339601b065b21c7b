/*
 * A missile launcher that fires all loaded cartridges as one missile. Trigger does nothing when
 * empty. Otherwise it broadcasts the fire animation and rifle state, sends a nine-element Fire
 * payload built by Fire, then empties the magazine. It also answers cartridge-ratio queries for
 * other components.
 */
using Combat;
using Combat.Data;
using static Combat.Data.CombatForm;
using Combat.Enum;
using UnityEngine;
using Combat.Controller.Logic.Append;
using Combat.Controller;
using Combat.Controller.Move;
using Combat.Controller.Logic;
using static Pool;

public class CombatAppendInfMissile : CombatGunAppendBase
{
	private float _fireTime;
	
	public CombatAppendInfMissile(Combat.Controller.Logic.CombatGunLogicBasic logic, CombatFormUnit unit, CombatPlayer player, EventNotifyBase<ushort> notify) : base(logic, unit, player, notify)
	{
        _notify.addFun<float>((ushort)PhotonMessageID.GetCartridgeRange, GetCartridge);
	}
	
	public override void OnAnimationClipPlayEnded(AnimState state)
	{
	}
	
	public override bool OnWaitFire()
	{
		return false;
	}

    /// <summary>
    /// Loaded over reserve cartridges as a float: 3 loaded and 6 reserve give 0.5.
    /// </summary>
    private float GetCartridge()
    {
        return (int)_logic.Cur.dyn.cartridge * 1.0f / (int)_logic.Cur.dyn.leaveCartridge * 1.0f;
    }
	
	public override void Trigger()
	{
        if ((int)_logic.Cur.dyn.cartridge > 0)
        {
			_notify.broadcast((ushort)116, 0);
			_notify.broadcast((ushort)PhotonMessageID.RifleState, new object[] { (byte)RifleState.OnfireState, (byte)RifleAction.LatencyRifle });
			// Fire runs before the magazine is emptied, so the payload's last element carries the
			// count being launched.
			Fire();
			_logic.Cur.dyn.MinusAllCartridge();
        }
	}
	
	private void Fire()
	{
		MonoBehaviour _mono = _notify.broadcastFun<MonoBehaviour>((ushort)PhotonMessageID.GetAnimator);
		Transform _firePoint = ((global::Combat.SkinMgr.Model.CombatSkin)_mono).firePoint;
		object[] os = new object[9];

		Vector3 tmpv3 = _firePoint == null ? _look.scenecamera.transform.forward : _firePoint.forward;
		tmpv3 *= 18;
		Vector2 _rayPos = new Vector2(Screen.width / 2, Screen.height * 7 / 10);
		Vector3 dir = _look.scenecamera.ScreenToWorldPoint(_rayPos);
		dir += _look.scenecamera.transform.forward * 1f;
		os[0] = _unit.formID;
		// Both origin slots use the fire point, or the scene camera position when the skin has
		// none.
		os[1] = _firePoint == null ? _look.scenecamera.transform.position : _firePoint.position;
		os[2] = _firePoint == null ? _look.scenecamera.transform.position : _firePoint.position;
		CombatFPSController mov = ((FightController)CombatTool.first).motor as CombatFPSController;
		CombatMotorState _combatMotorState = mov.GetCurState();
		Quaternion quaternion = Quaternion.Euler(0f, 0f, 0f);
		var _trueDirection = quaternion * Vector3.forward;
		// Euler(0, 0, 0) is the identity rotation, so both branches give the scene camera's
		// forward direction.
		os[3] = _firePoint == null ? _look.scenecamera.transform.rotation * Vector3.forward : _look.scenecamera.transform.TransformDirection(_trueDirection);
		os[3] = (Vector3)os[3];//atk direction
		os[4] = -1;//target's id

		os[5] = PrefabType.MISSILE;//PrefabType
		os[6] = "missile2";//PrefabStr
		os[7] = string.Empty;//firePointPath
		os[8] = (int)_logic.Cur.dyn.cartridge;

		if (_notify != null)
		{
			_notify.broadcast((ushort)PhotonMessageID.Fire, os);
		}
	}
	
	public override void Update()
	{
	}
}
