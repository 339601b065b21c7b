/*
 * Moves a UavController through its NavMeshAgent, and Init must run first. Init fetches the
 * components, leaves the agent disabled with fixed acceleration and avoidance, builds the state
 * table, sets the speed and loads the move sound. GotoDestination enables the agent and paths to a
 * point, and MoveStop halts and disables it. OnUpdate plays run or idle animation events and sound
 * according to agent progress and eases the model's pitch. GotoDestinationUpdate records a follow
 * target and callback, then enters Patrol_Pursuing, whose behaviour comes from the table that
 * subclasses fill in CreateState.
 */
using UnityEngine;
using System.Collections.Generic;
using Combat.Enum;
using Combat.Data;
using Combat.Controller;
using Combat.UAV;
namespace Combat.UAV
{
    /// <summary>
    /// AI移动组件类,用来处理跑动等操作
    /// </summary>
    public class UavMoveComponent
    {
        protected UavController _uav;                           //AI玩家
        protected NavMeshAgent _agent;
        protected CharacterController _controller;
        protected AIMoveState _moveState;                        //AI移动状态(当前)
        protected UavStateBase _curState;
        /// <summary>
        /// Empty in this class, so ChangeState only records the mode unless a subclass adds
        /// entries.
        /// </summary>
        protected Dictionary<AIMoveState, UavStateBase> _stateDic;
        protected BasicController _updateTarget;
        /// <summary>
        /// Callback for the current destination; DestinationClear clears it.
        /// </summary>
        public Callback DesCallBack;
        /// <summary>
        /// 所操控的AI玩家
        /// </summary>
        protected UavController Uav
        {
            get { return _uav; }
        }

        /// <summary>
        /// 导航代理组件
        /// </summary>
        public NavMeshAgent Agent { get { return _agent; } }

        /// <summary>
        /// 移动状态
        /// </summary>
        public AIMoveState MoveState
        {
            get { return _moveState; }
        }

        public BasicController UpdateTarget
        {
            get { return _updateTarget; }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public virtual void Init(UavController uav)
        {
            _uav = uav;
            _controller = _uav.GetComponent<CharacterController>();
            _agent = _uav.GetComponent<NavMeshAgent>();

            // Stays disabled until GotoDestination turns it on.
            _agent.enabled = false;
            _agent.acceleration = 30;          //加速度
            _agent.autoTraverseOffMeshLink = true;     //自动遍历网格外的链接
            _agent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance; //避障类型，用来寻路

            CreateState();

            // The stat is cast to int and then scaled by 0.001; for example, 3500 gives a speed of
            // 3.5.
            _agent.speed = (int)_uav.Data[3] * 0.001f;        //速度

            _runClip = Resources.Load("Audios/uavAudio/" + _uav.UavPer.movesound) as AudioClip;
        }

        protected virtual void CreateState()
        {
            _stateDic = new Dictionary<AIMoveState, UavStateBase>();
        }

        protected float _xAngleTotal;
        protected AudioClip _runClip = null;
        /// <summary>
        /// Each call eases the model's x rotation 8% of the way to the target angle and keeps y and
        /// z. For example, 20 moving toward 0 becomes 18.4.
        /// </summary>
        public void UpdateDive()
        {
            float xAngle = Mathf.Lerp(_uav.Model.transform.localRotation.eulerAngles.x, _xAngleTotal, 0.08f);
            _uav.Model.transform.localRotation = Quaternion.Euler(xAngle, _uav.Model.transform.localRotation.eulerAngles.y, _uav.Model.transform.localRotation.eulerAngles.z);
        }
        public void Dive(int angle)
        {
            _xAngleTotal = angle;
        }
        /// <summary>
        /// 每帧执行
        /// </summary>
        public virtual void OnUpdate()
        {
            // Moving means the agent is enabled and not yet at its stopping distance. The sound
            // starts only when it is not already playing, at the player's sound volume setting.
            if (_agent.enabled && _agent.remainingDistance != _agent.stoppingDistance)       // 寻路，且自身剩余距离不等于停止距离
            {
                Dive(0);
                if (!_uav.MoveSource.isPlaying && !_uav.MoveSource.isPlaying)
                {
                    _uav.MoveSource.clip = _runClip;
                    _uav.MoveSource.volume = SystemSetStaticData.PlayerSetSound;
                    _uav.MoveSource.Play();
                }
                _uav.notify.broadcast<object>((ushort)AnimaEvents.ANIMA_RUN, null);   //动画状态切换(跑)
            }
            else
            {
                Dive(0);
                _uav.notify.broadcast((ushort)AnimaEvents.ANIMA_IDLE);//动画状态切换
            }

            // Both branches set the dive target to 0 first, so the model eases toward level pitch.
            UpdateDive();
        }

        /// <summary>
        /// 改变目标位置,赋值并寻路
        /// </summary>
        public void GotoDestinationUpdate(Controller.BasicController enemy, float stopDis, Callback callback, bool follow = false)
        {
            _updateTarget = enemy;
            if (stopDis < 0)
            {
                stopDis = 0;
            }
            _agent.stoppingDistance = 0;             //设置停止移动距离
            if (follow && DesCallBack != null)
            {
            }
            else
            {
                DesCallBack = callback;
            }   //执行函数
            ChangeState(AIMoveState.Patrol_Pursuing);        //人物移动
        }

        /// <summary>
        /// 移动到目标点
        /// </summary>
        public virtual void GotoDestination(Vector3 pos)
        {
            // The agent is enabled first because a disabled agent cannot take a destination.
            _agent.enabled = true;   //开始寻路
            if (_agent.enabled)
            {
                _agent.SetDestination(pos); //设置目标点
            }
        }
        /// <summary>
        /// 切换移动状态
        /// </summary>
        public void ChangeState(AIMoveState state)
        {
            _moveState = state;

            if (_stateDic.ContainsKey(_moveState))
            {
                _curState = _stateDic[_moveState];
                if (_curState != null) { _curState.Init(); }
            }
        }

        /// <summary>
        /// 停止移动(导航和移动停用)
        /// </summary>
        public virtual void MoveStop()
        {
            // Returns at once if Init has not yet set the agent.
            if (_agent == null)
                return;

            // While a guide is running, the agent is disabled without calling Stop.
            if (_agent.enabled && !GuideManager.Inst.IsGuideRuning())
            {
                _agent.Stop();
            }
            _agent.enabled = false;
            
        }
        /// <summary>
        /// 清空
        /// </summary>
        public void DestinationClear()
        {
            // Dropping the callback lets the next GotoDestinationUpdate with follow store its own.
            DesCallBack = null;
        }
    }
}
