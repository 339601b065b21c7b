/*
 * Turns the drone in place toward its locked enemy on the horizontal plane and fires. It falls
 * back to Follow whenever the lock is lost.
 */
using Combat.Controller;
using Fighting;
using UnityEngine;

namespace Combat.UAV
{
	public class UavNormalAttackState : UavStateBase
	{
		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="uav">无人机</param>
		/// <param name="move">移动脚本</param>
		public UavNormalAttackState(UavController uav, UavMoveComponent move)
			: base(uav, move)
		{
			
		}

		public override void Init()
		{
			_move.Agent.enabled = true;
			_move.Agent.angularSpeed = 120;
			_uav.notify.broadcast(UavNotity.UavChasing);
			// The agent stays enabled but is halted, so the drone only rotates in this state.
			_move.MoveStop();
		}

		public override void OnUpdate()
		{
			if (_uav.sync.Enemy == null)
			{
				_move.ChangeState(AIMoveState.Follow);
				return;
			}
			var targetPos = FightTools.GetXZ(_uav.sync.Enemy.transform.position);
			var uavPos = FightTools.GetXZ(_uav.transform.position);

			// Positions are flattened to XZ so the turn is horizontal only. The callback passed to
			// Rotate is what sets StartFire.
			_uav.Rotate(targetPos -uavPos,()=> {
				_uav.sync.StartFire = true;

			}, false);

			if (_uav.sync.Enemy == null)
			{
				_move.ChangeState(AIMoveState.Follow);
			}
		}
	}
}
