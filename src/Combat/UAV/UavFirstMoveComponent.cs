/*
 * Drives a UAV's movement through a table of move states. Init sets the agent speed from fight
 * data scaled by a speed buff and starts in Follow. Each OnUpdate runs the base update and forces
 * GetBack when the UAV strays past Moverange from its owner on the XZ plane. It then updates the
 * active state.
 */
using UnityEngine;
using Combat.Controller;
using Combat.SkinMgr.Model;
using Combat.Other;
using Combat.Enum;
using Fighting;

namespace Combat.UAV
{
	/// <summary>
	/// 此类用于处理跟随等的移动 
	/// </summary>
	public class UavFirstMoveComponent : UavMoveComponent
	{
		private float time;
		private bool _startClock;
		private MoveDirection _dir;
		private float _euler;

		public UavFirstMoveComponent() 
			: base()
		{
		}

		public override void Init (UavController uav)
		{
			base.Init (uav);
			// For example, a MoveSpeed of 5 with UavSpeedFast 1.2 gives an agent speed of 6.
			_agent.speed = _uav.FightData.MoveSpeed * BufferTotalAddition.Instance.Add.UavSpeedFast;
            _moveState = AIMoveState.Follow;
			_curState = _stateDic[_moveState];
		}

		public void RemoveListeners()
		{
		}

		public override void OnUpdate ()
		{
			base.OnUpdate ();			
			if (Vector3.Distance(FightTools.GetXZ(_uav.Self.position), FightTools.GetXZ(_uav.BasicCtrl.position)) > _uav.FightData.Moverange)
			{
                // A current skill of type 1 suppresses the return, so the UAV may stay beyond
                // Moverange while that skill runs.
                if (_uav.sync.CurSkill != null && _uav.sync.CurSkill.SkillData.type == 1)
                { }
                else
                {
                    ChangeState(AIMoveState.GetBack);
                }
			}
			_curState.OnUpdate();
		}

		protected override void CreateState ()
		{
			base.CreateState ();
			_stateDic[AIMoveState.Follow] = new UavFollowState(_uav, this);
			_stateDic[AIMoveState.UsingSkill] = new UavUsingSkillState(_uav, this);
			_stateDic[AIMoveState.Patrol_Pursuing] = new UavPursuingState(_uav, this);
			_stateDic[AIMoveState.GetBack] = new UavGetBackState(_uav, this);
		}
	}
}
