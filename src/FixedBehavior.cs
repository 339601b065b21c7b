/*
 * Moves the skill's effect in a straight line toward where the target was at Init, and checks for
 * hits each frame. FxInit, called from the base Init, sets _startMove. Update then moves the
 * effect, passes its position to the skill range and calls Trigger. A hit ends the behavior, and
 * FxOver clears _startMove, which stops the movement.
 */
using UnityEngine;

public class FixedBehavior : AttackBehavior
{
    /// <summary>
    /// 经过x秒
    /// </summary>
    private float _timing;

    /// <summary>
    /// 特效持续时间
    /// </summary>
    private float _lastTime;

    /// <summary>
    /// 飞向的目标点（一般是目标当前的位置）
    /// </summary>
    private Vector3 _targetPoint;

    /// <summary>
    /// 只有在加载完特效时，才开始飞行
    /// </summary>
    private bool _startMove;

    /// <summary>
    /// 特效飞行的速度
    /// </summary>
    private float speed;

    private Vector3 _dir;

    public FixedBehavior()
    {
    }

    public override void Init(int attackerId, Pveskilldata skillData, Callback callBack, bool isTrigger)
    {
        base.Init(attackerId, skillData, callBack, isTrigger);
        // Both params are stored in thousandths. For example, an attackBehaviorParam2 of 5000
        // gives a speed of 5 units per second.
        _lastTime = skillData.attackBehaviorParam1 / 1000f;
        speed = skillData.attackBehaviorParam2 / 1000f;
        _timing = 0;
         
        if (_targetChar != null)  {
            // The aim point sits one unit above the target and is fixed here, so it does not
            // follow the target if it moves later.
            _targetPoint = _targetChar.transform.position + Vector3.up;
            _dir = (_targetPoint - _fx.transform.position).normalized;
        }
    }

    public override void Update()
    {
        base.Update(); 
        if (_startMove) //特效加载完了，才开始动
        { 
            // Each frame's step is speed times frame time, e.g. 5 units per second over 0.02 s
            // moves 0.1 units along the fixed direction.
            _fx.transform.Translate(_dir * speed * Time.deltaTime, Space.World);
            //从移动向量中取出位置向量来更新第一位结存
            SetRangeValue(_fx.transform.position);
            //单体是0 就是行走特效位置 圆是中心位置
            Trigger();

            //朝向
            _fx.transform.rotation = Quaternion.Slerp(_fx.transform.rotation,
                Quaternion.LookRotation(_targetPoint - _fx.transform.position), 15 * Time.deltaTime);
        }
    }

    protected override void FxInit()
    {
        base.FxInit();
        _startMove = true;
    }

    protected override void FxOver()
    {
        base.FxOver();
        _startMove = false;
    }

    public override void Trigger()
    {
        base.Trigger();
        if (_isHitTarget)
        {
            AttackEnd();
        }
    }

    public override void AttackEnd()
    {
        base.AttackEnd();
    }
}
