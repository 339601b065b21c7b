/*
 * Moves a thrown football along a parabola and tracks who holds it or last threw it. owner is -2
 * after Init, -1 while the ball is free in the scene, and a player id while held. Update moves the
 * ball only when owner is -1 or lower. On the frame the ball lands, it sends the landing position
 * to the server with event 56 and resets the ground check mask. OnHold takes the ball and disables
 * its collider, while OnSheet and AddForce release it to -1 but keep the thrower in sheetOwner.
 */
using UnityEngine;
using System;
using Combat;

/// <summary>
/// 关于足球的碰撞物体,在此脚本上例如PhysicsTrigger当前物体被触发时,再向下传递.
/// </summary>
public class SceneFootballTrigger : SceneObjectTrigger
{
    protected Transform mTr;

    /// <summary>
    /// 抛出足球的所有者,此时足球的owner是-1, sheetOwner确是一直存在,而且和owner的关系是互斥的.
    /// </summary>
    public int sheetOwner;

    /// <summary>
    /// 足球拾取后的旋转动画设置
    /// </summary>
    public TweenRotation tween;

    /// <summary>
    /// 上一帧是否接触地面
    /// </summary>
    protected bool ground;

    /// <summary>
    /// 抛物线运动轨迹
    /// </summary>
    protected Parabola parabola = new Parabola();

    /// <summary>
    /// 足球owner含义:-1足球在场景中 -2该物体隐藏状态 DieID玩家占用中处于隐藏状态
    /// </summary>
    public int owner = -1;

    public override void Init(Action<PhysicsTrigger, SceneObjectTrigger, Collider> onTrigger)
    {
        // Starts hidden at -2; Update's owner check still lets the parabola run in this state.
        owner = -2;
        mTr = transform;
        //注册事件
        base.Init(onTrigger);
    }

    void Update()
    {
        if (mTr == null)
            return;

        if (owner > -1)
            return;

        if (!parabola.ground)
            mTr.position += parabola.GetDeltaVelocity(mTr.position);

        //球刚落地时,通知服务器落点并恢复地面检测层
        if (!ground && parabola.ground)
        {
            // Runs once per landing: ground holds last frame's value, so only a change from false
            // to true reaches here.
            owner = -1;
            sheetOwner = -1;
            byte[] pos = Combat.PhotonResolve.Serialize(mTr.position);
            object[] obj = new object[] { pos, (byte)1 };

            PhotonEventCall.SendToServer(56, obj);
            parabola.groundCheckLayerMask.value = 256;
        }

        ground = parabola.ground;
    }

    //足球被玩家静态拿起来
    public void OnHold(int owner)
    {
        this.owner = owner;
        this.sheetOwner = owner;

        collider.enabled = false;
    }

    //足球被投射
    public void OnSheet(int owner, FightTeam team)
    {
        // While the ball is in flight after a throw, the ground check uses the thrower's team
        // attack layer instead of the landing mask.
        parabola.groundCheckLayerMask.value = FightLayer.GetAtkLayer(team);

        this.owner = -1;
        this.sheetOwner = owner;
        collider.enabled = true;
    }

    public void AddForce(int owner, Vector3 position, Vector3 velocity)
    {
        this.owner = -1;
        this.sheetOwner = owner;
        parabola.AddForce(velocity, 0.4f, true);
    }

    //当前owner是否持久化的足球拥有者.
    public bool IsMeSheet(int owner)
    {
        return sheetOwner == owner;
    }

    /// <summary>
    /// 当此时足球原来的所有者死亡后,删除所有权
    /// </summary>
    /// <param name="owner"></param>
    public void OnDie(int owner)
    {
        if (owner == sheetOwner)
            sheetOwner = -1;
    }

    protected override void OnTriggerEnter(Collider other)
    {
        base.OnTriggerEnter(other);
    }

    protected override void OnTriggerExit(Collider other)
    {
        base.OnTriggerExit(other);
    }
}
