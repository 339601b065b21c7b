/*
 * Chases the drone's update target until it is within skill range and has a clear line to it. It
 * then halts the agent and runs the pending destination callback once. It falls back to Follow,
 * reopening the drone button, when the target has no enemy layer or is dead.
 */
using UnityEngine;
using Combat.Controller;

namespace Combat.UAV
{
	public class UavPursuingState : UavStateBase
	{
		float _skillDistance;
		int _enemyLayer;
		Fighting.FightPlayerData _fd;

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="uav">无人机</param>
		/// <param name="move">移动脚本</param>
		public UavPursuingState(UavController uav, UavMoveComponent move)
			: base(uav, move)
		{
			
		}

		public override void Init()
		{
			_skillDistance = ((UavFightComponent)_uav.sync).UseSkillRange;
			_enemyLayer = FightTools.GetLayerByOwnerId(_move.UpdateTarget.ID);
			_fd = Fighting.FightPlayerDataManager.Inst.GetPlayer(_move.UpdateTarget.ID);
			// A layer of −1 means no valid target layer could be found for the owner, so the skill
			// is cancelled.
			if(_enemyLayer == -1)
			{
				_move.ChangeState(AIMoveState.Follow);
				EventNotify.Broadcastmsg(FightEvent.UpdateUavBtnState, UAVBtnState.Open);
				_uav.sync.SetNullSkill();
			}
		}

		public override void OnUpdate()
		{
			if (_move.UpdateTarget != null)
			{
				if (_fd != null && _fd.isDead)
				{
					_move.ChangeState(AIMoveState.Follow);
					EventNotify.Broadcastmsg(FightEvent.UpdateUavBtnState, UAVBtnState.Open);
					return;

				}
				var target = Vector3.zero;
				if(_move.UpdateTarget is RaidMonController)
				{
					// Raid monsters are aimed at their Pelvis joint collider, while other targets
					// are aimed 1 unit above their position.
					var joint = GTool.GetJoint(_move.UpdateTarget, "Pelvis");
					target = joint.col.transform.position;
				}
				else
				{
					target = _move.UpdateTarget.position + Vector3.up;
				}
				var range = Vector3.Distance(_uav.Self.position, target);
				// While no stop distance is set yet, anything closer than 0.8 counts as zero
				// distance.
				if (_move.Agent.stoppingDistance == 0 && range < 0.8f)
				{
					range = 0;
				}
				// The check needs a 2-unit margin inside the skill range. For example, a
				// UseSkillRange of 10 means within 8.
				if(range <= _skillDistance - 2)
				{
					RaycastHit hit;
					
					// The line starts at the model's height offset. Only a first hit on the enemy
					// layer counts as a clear shot, and a layer-8 hit blocks it.
					if (Physics.Linecast(_uav.Self.position + Vector3.up * _uav.Model.transform.localPosition.y, target , out hit,((1 << _enemyLayer) | (1 << 8))))
					{
						if (hit.transform.gameObject.layer == _enemyLayer)
						{
							_move.Agent.Stop();
							// remainingDistance can be infinite when no path length is known, and
							// 0 is used then.
							if (float.IsInfinity(_move.Agent.remainingDistance))
							{
								_move.Agent.stoppingDistance = 0;
							}
							else
							{
								_move.Agent.stoppingDistance = _move.Agent.remainingDistance;
							}

							if (null != _move.DesCallBack)
								_move.DesCallBack();
							// Cleared after the call so the callback runs once per arrival.
							_move.DesCallBack = null;
							return;
						}
					}
				}

				_move.GotoDestination(_move.UpdateTarget.position);
			}
		}
	}
}
