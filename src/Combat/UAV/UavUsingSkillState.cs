/*
 * Fires the drone's current skill when entering the state. It faces the enemy on the horizontal
 * plane first, unless the enemy is CombatTool.first. With no enemy it returns to Follow and
 * reopens the drone button.
 */
using Combat.Controller;
using UnityEngine;

namespace Combat.UAV
{
	public class UavUsingSkillState : UavStateBase 
	{
		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="uav">无人机</param>
		/// <param name="move">移动脚本</param>
		public UavUsingSkillState(UavController uav, UavMoveComponent move) : base(uav, move)
		{

		}

		public override void Init()
		{
			if (_uav.sync.Enemy != null)
			{
				// No rotation is done for this target, and the skill is used at once.
				if (_uav.sync.Enemy == CombatTool.first)
				{
					((UavFightComponent)_uav.sync).UseCurSkill();
				}
				else
				{
					var targetPos = FightTools.GetXZ(_uav.sync.Enemy.position);
					var uavPos = FightTools.GetXZ(_uav.Self.position);
					// The skill is used from Rotate's callback instead of directly.
					_uav.Rotate(targetPos - uavPos, () =>
					{
						((UavFightComponent)_uav.sync).UseCurSkill();
					},false);
				}
			}
			else
			{
				_move.ChangeState(AIMoveState.Follow);
				EventNotify.Broadcastmsg(FightEvent.UpdateUavBtnState, UAVBtnState.Open);
			}

		}


		public override void OnUpdate()
		{

		}
	}
}
