using UnityEngine;

/// <summary>
/// Moves a raid monster along a parabola. The horizontal part goes through ctrl.move and the
/// vertical part through SkinRoot.
/// </summary>
public class RaidMonJumpHandler
{
    private float vx;
    private Vector3 vy;

    /// <summary>
    /// v0
    /// </summary>
    private float vy0;

    /// <summary>
    /// a
    /// </summary>
    private float G = 9.8f;

    private Vector3 dir = Vector3.zero;

    private RaidMonController ctrl;

    /// <summary>
    /// 正在跳跃
    /// </summary>
    public bool jumping;

    /// <summary>
    /// 跳跃时间
    /// </summary>
    private float jumpTime;

    public RaidMonJumpHandler(RaidMonController ctrl)
    {
        this.ctrl = ctrl;
    }

    /// <summary>
    /// Call this once per frame. It does nothing unless a jump is running.
    /// </summary>
    public void DoUpdate()
    {
        if (jumping)
        {
            // 只对 y 进行更新，但保留 x 和 z
            vy = (vy0 - G * jumpTime) * Vector3.up;
            // Velocity is sampled before the time step, so each frame uses the speed from the
            // start of that frame.
            jumpTime += Time.deltaTime;

            ctrl.move.Translate(dir * vx * Time.deltaTime);
            // Height is applied in world space to SkinRoot only. The root transform stays on the
            // ground plane.
            ctrl.SkinRoot.Translate(vy * Time.deltaTime, Space.World);
            // fall
            if (vy.y < 0f) ctrl.PlayAnim("fallair");
            // land
            if (ctrl.SkinRoot.localPosition.y < 0)
            {
                jumping = false;
                jumpTime = 0;
                ctrl.SkinRoot.localPosition = Vector3.zero;
                ctrl.PlayAnim("down");
            }
        }
    }

    /// <summary>
    /// 跳跃
    /// </summary>
    /// <param name="tarPos"></param>
    /// <param name="height"></param>
    /// <param name="time"></param>
    public void StartJump(Vector3 tarPos, float height, float time)
    {
        // A zero or negative time would divide by zero below, so the jump is ignored.
        if (time <= 0)
        {
            return;
        }
        jumping = true;
        jumpTime = 0;
        // 计算 x 方向速度
        vx = Vector3.Distance(tarPos, ctrl.position) / time;
        ctrl.move.Stop();
        // 计算 x z 方向方向向量
        dir = (tarPos - ctrl.position).normalized;
        // 计算y轴加速度
        G = 8 * height / Mathf.Pow(time, 2);
        // 计算y轴初速度
        vy0 = Mathf.Sqrt(2 * G * height);

        // 播放anim
        ctrl.PlayAnim("flight");
    }
}
