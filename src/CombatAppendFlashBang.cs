/*
 * A flash attachment with a cooldown stored as a timestamp in _unit.dyn.Obj. Trigger plays the
 * throw only when the cooldown is over. When the Fire2Loop0 clip ends, a three-second window opens
 * in which Flash runs every 0.4 s, and the cooldown is set. Flash finds controllers near the fire
 * point and keeps those in front of the local view and in line of sight. For each, it works out a
 * distance-reduced strength and sends fade values, to the local event system for the first player
 * or over FlashSync for others. Event_Flash clears the cooldown.
 */
using System;
using System.Collections.Generic;
using Fighting;
using Combat;
using Combat.Data;
using static Combat.Data.CombatForm;
using Combat.Enum;
using UnityEngine;
using Combat.Controller.Logic.Append;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Controller.Behaviour;
using Combat.Controller.Logic;

public class CombatAppendFlashBang : CombatGunAppendBase
{
	private float _adjustDamage;
	private bool _start;
	private float _fallOff = 1.0f;
	
	private float _fadeDuration = 5.0f;
	private float _fadeHoldTime = 1.0f;
	private float _endTime;
	private float _time;
	
	private float _lastTime = 3.0f;
	private float _interval = 0.4f;

	private Transform _firePoint;
	private RaycastHit _hit;

	public CombatAppendFlashBang(Combat.Controller.Logic.CombatGunLogicBasic logic, CombatFormUnit unit, CombatPlayer player, EventNotifyBase<ushort> notify) : base(logic, unit, player, notify)
    {
		// Example: damage 100 and range 50 give 100 / 50 * 0.001 = 0.002 strength lost per unit of
		// distance.
		_fallOff = _unit.dyn.att.damage * 1f / _unit.dyn.att.range * 0.001f;
		EventNotify.Add((ushort)EventNotifyMsg.Event_Flash, ResetBtn);
    }

    public override void OnAnimationClipPlayEnded(AnimState state)
    {
        switch (state)
        {
			case AnimState.Fire2Loop0:
				_doing = false;
				_start = true;
				_endTime = Time.realtimeSinceStartup + _lastTime;
				_unit.dyn.Obj = Time.realtimeSinceStartup + _unit.dyn.att.fspeed * 0.001f;
				break;
		}
    }

    /// <summary>
    /// The cast unboxes Obj, so it must hold a boxed float; the clip-end handler and ResetBtn both
    /// store floats.
    /// </summary>
    public override bool OnWaitFire()
    {
		float _till = (float)_unit.dyn.Obj;

		if (Time.realtimeSinceStartup > _till)
		{
			return false;
		}
		
		return true;
    }

    public override void Trigger()
    {
		if (OnWaitFire())
		{
			return;
		}
	  
		_doing = true;
       
        _notify.broadcast((ushort)PhotonMessageID.VoiceShow, _unit.perf.blastSound, -1);
		_notify.broadcast((ushort)116, 0);
    }

    public override void Update()
    {
		// With a 3 s window and a 0.4 s interval, Flash runs about seven times (near 0.4, 0.8 …
		// 2.8 s), subject to frame timing.
		if (_start)
		{
			if (Time.realtimeSinceStartup < _endTime)
			{
				_time += Time.deltaTime;
				if (_time >= _interval)
				{
					_time = 0;
					Flash();
				}
			}
			else
			{
				_start = false;
			}
		}

		RefreshBtnMask();
    }

	private void ResetBtn()
	{
		_unit.dyn.Obj = 0f;
		EventNotify.Broadcastmsg((ushort)EventNotifyMsg.Event_ClickFlash, 0f);
	}

	/// <summary>
	/// Broadcasts the fraction of cooldown left: with fspeed 10000 ms and 4 s left it sends 0.4.
	/// </summary>
	private void RefreshBtnMask()
	{
		float till = (float)_unit.dyn.Obj;
		if (till > Time.realtimeSinceStartup)
		{
			EventNotify.Broadcastmsg((ushort)EventNotifyMsg.Event_ClickFlash, (till - Time.realtimeSinceStartup) / (_unit.dyn.att.fspeed * 0.001f));
		}
	}

	private void Flash()
	{
		float _damage = _unit.attr.damage / _unit.attr.range;
		List<BasicController> _players = BasicController.allPlayer;
		int i = _players.Count;

		MonoBehaviour _mono = _notify.broadcastFun<MonoBehaviour>((ushort)PhotonMessageID.GetAnimator);
		_firePoint = ((global::Combat.SkinMgr.Model.CombatSkin)_mono).firePoint;

		// Each controller can have several colliders in the sphere, so the list below makes sure
		// each is handled once.
		Collider[] _enemy = Physics.OverlapSphere(_firePoint.position,_unit.attr.range, 918528);

		Transform _headTf = ((FightController)CombatTool.first).look.scenecamera.transform;
		List<BasicController> _controller = new List<BasicController>();
		for (int j = 0; j < _enemy.Length; j++)
		{
			BasicController _bc = _enemy[j].transform.root.GetComponent<BasicController>();
			// Other players only count through a collider whose name contains "Head"; the first
			// player counts through any collider.
			if (_bc == null || (_bc != CombatTool.first && !_enemy[j].name.Contains("Head")) || _controller.Contains(_bc))
				continue;

			Fighting.FightPlayerData _remote = Fighting.FightPlayerDataManager.Inst.GetPlayer(_bc.ID);
			FightController _controller2 = _bc as FightController;
			
			_controller.Add(_bc);
			if (_remote.isDead || _controller2 == null)
				continue;
			Transform _headTf2 = _controller2.look.scenecamera.transform;
			
			Vector3 _theVector = (_headTf2.position - _firePoint.position).normalized;
			
			// The facing test uses the local first player's camera: targets behind it (negative
			// dot) or more than 22.5° off its forward on the horizontal plane are skipped.
			float _angle = Vector3.Angle(
				new Vector3(_theVector.x, 0.0f, _theVector.z),
				new Vector3(_headTf.forward.x, 0.0f, _headTf.forward.z));
			
			float _dot = Vector3.Dot(_theVector, _headTf.forward);
			
			if (_dot < 0)
				continue;
			
			if (_angle > 22.5f)
				continue;
			
			Fighting.FightPlayerData _localData = CombatTool.playerCache.GetPlayer(_bc.ID);
			if (_localData.isDead || _localData.god)
				continue;
			
			if (Physics.Linecast(_firePoint.position, _headTf2.position, out _hit, 256))
				continue;
			
			// Example: damage 100, falloff 0.002 and a target 10 units away give 100 - 0.02 =
			// 99.98.
			_adjustDamage = _unit.attr.damage - Vector3.Distance(_firePoint.position, _headTf2.position) * _fallOff;
			Vector3 dir = (_firePoint.position - _headTf2.position).normalized;
			if (_adjustDamage < 0f)
			{
				_adjustDamage = 0f;
				// A target beyond full falloff is skipped and the remaining targets are still checked.
				continue;
			}
			float _dot2 = 0;
			// Non-negative when the target's view points toward the fire point; a facing target
			// gets the longer fade and a held blind period.
			_dot2 = Vector3.Dot(dir, _headTf2.forward);
			object[] o = new object[4];
			o[0] = _fadeDuration;
			o[1] = _fadeHoldTime;
			o[2] = _bc.ID;
			if (_dot2 >= 0f)
			{
				// Example: adjusted strength 3 gives a fade of 9 and a hold of 2 when facing, or a
				// fade of 2.25 and no hold when facing away.
				_fadeDuration = _adjustDamage * 3f;
				_fadeHoldTime = _adjustDamage / 1.5f;
				o[3] = 0.75f;
			}
			else
			{
				_fadeDuration = _adjustDamage * 0.75f;
				_fadeHoldTime = 0f;
				o[3] = 0.6f;
			}
			
			if (_bc == CombatTool.first)
			{
				EventNotify.Broadcastmsg((ushort)EventNotifyMsg.Event_SetBombPoint, o);
			}
			else
			{
				CombatTool.first.notify.broadcast((ushort)PhotonMessageID.FlashSync, o);
			}
		}
    }
}
