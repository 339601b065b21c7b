/*
 * Snaps the drone back 1 unit in front of its owner along the camera's facing, stops firing,
 * clears its skill and hands over to Follow at once.
 */
using Combat.Controller;
using Combat.Enum;
using UnityEngine;

namespace Combat.UAV
{
	public class UavGetBackState : UavStateBase
	{
		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="uav">无人机</param>
		/// <param name="move">移动脚本</param>
		public UavGetBackState(UavController uav, UavMoveComponent move)
			: base(uav, move)
		{
		}

		public override void Init()
		{
			// The agent is disabled while the transform is moved directly. Follow's Init turns it
			// on again.
			_move.Agent.enabled = false;
			_move.Agent.angularSpeed = 120;
			_move.Agent.stoppingDistance = 0;
			_uav.Self.position = _uav.BasicCtrl.position + ((FightController)CombatTool.first).look.scenecamera.transform.TransformDirection(new Vector3(0, 0, 1));
			_uav.sync.StartFire = false;
			_uav.sync.SetNullSkill();
			_move.ChangeState(AIMoveState.Follow);
		}

		public override void OnUpdate()
		{
		}
	}


}
