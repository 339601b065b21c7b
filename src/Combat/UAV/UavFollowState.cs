/*
 * Keeps the drone near its owner, 2 units ahead along the scene camera's forward direction,
 * re-targeting the nav agent every frame. CheckEnemy picks the nearest living enemy-team
 * controller within the drone's range plus move range. It locks that enemy only if a raycast
 * toward it first hits an enemy-team object.
 */
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Enum;
using UnityEngine;
using Fighting;

namespace Combat.UAV
{
	public class UavFollowState : UavStateBase {
		RaycastHit _hit;
		BasicController _enemy;
		float _checkFindTime;

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="uav">无人机</param>
		/// <param name="move">移动脚本</param>
		public UavFollowState(UavController uav, UavMoveComponent move) : base(uav, move)
		{
		}

		public override void Init()
		{
			// The agent is re-enabled because the get-back state turns it off before switching
			// here.
			_move.Agent.enabled = true;
			_move.Agent.angularSpeed = 120;
			_move.Agent.stoppingDistance = 0;
			_enemy = null;
			// Entering follow always drops any locked target and sets _enemy to null.
			_uav.sync.LockEnemy(null);
		}

		public override void OnUpdate()
		{
			// The drone stops firing while following.
			_uav.sync.StartFire = false;
			// TransformDirection ignores scale, so the point is exactly 2 units along the camera's
			// facing, projected from the owner's position.
			var pos = _uav.BasicCtrl.position + ((FightController)CombatTool.first).look.scenecamera.transform.TransformDirection(new Vector3(0, 0, 2));
			_move.GotoDestination(pos);


			_checkFindTime += Time.deltaTime;
		}

		protected virtual void CheckEnemy()
		{
			_enemy = null;

			// Starting dis at the search radius means only closer players qualify, and each closer
			// hit shrinks it further.
			var dis = _uav.FightData.Range + _uav.FightData.Moverange;
			var dis2 = 0f;
			BasicController ctrl = null;
			foreach (var item in BasicController.allPlayer)
			{
				var fd = FightPlayerDataManager.Inst.GetPlayer(item.ID);
				if (null != item && item != _uav.BasicCtrl && fd != null && !fd.isDead && fd.team != _uav.FightData.team)
				{
					dis2 = Vector3.Distance(item.position, _uav.Self.position);
					if (dis2 < dis)
					{
						dis = dis2;
						ctrl = item;
					}
				}
			}
			if (null != ctrl)
			{
				// The ray aims 1 unit above the target's position. It tests only the enemy layer
				// and layer 8 over 100 units, so a layer-8 hit in between blocks the lock.
				var dir = (ctrl.position + Vector3.up - _uav.Self.position).normalized;
				if (Physics.Raycast(_uav.Self.position, dir, out _hit, 100, (1 << _uav.sync.EnemyLayer) | (1 << 8)))
				{
					// The hit object's root transform is resolved back to a controller, and the
					// team is checked again because that may not be the player chosen above.
					var enemyCtrl = BasicController.Get(_hit.transform.root);
					if (null != enemyCtrl)
					{
						var fd = FightPlayerDataManager.Inst.GetPlayer(enemyCtrl.ID);
						if(null != fd && fd.team != _uav.FightData.team)
						{
							_enemy = enemyCtrl;
							_uav.sync.LockEnemy(_enemy);
						}
					}
				}
			}
		}
	}
}
