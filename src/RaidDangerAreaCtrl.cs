/*
 * Draws a raid danger area on this object's material, either as a rectangle or as a ring sector,
 * and keeps a DangerArea that describes it. Init sets the shape once. If Init was given a target,
 * Update then points the area from its origin at that target every frame and stretches it to the
 * target's distance.
 */
using Fighting;
using UnityEngine;

public class RaidDangerAreaCtrl : MonoBehaviour
{
    #region Members

    public DangerArea da;
    private Transform lockTarget;
    private Renderer render;
    private Transform thisTf;
    #endregion

    public RaidMonController mon;

    #region MonoBehaviour
    private void Awake()
    {
        // Awake must run before Init, because Init scales thisTf.
        render = GetComponent<Renderer>();
        thisTf = transform;
    }

    private void Update()
    {
        // Without a lock target, the shape stays as Init set it.
        if (lockTarget != null)
        {
            Vector3 dir = lockTarget.position - da.oriPos;
            // A target at the origin gives a zero direction, which is not assigned to forward.
            if (dir != Vector3.zero)
                thisTf.forward = dir;

            float dis = Vector3.Distance(lockTarget.position, da.oriPos);

            // Rectangles lengthen to the target's distance; sectors rescale so their outer radius
            // equals it. For example, rNear 2 and a target 10 away give a near ratio of 0.2 and a
            // scale of 10.
            if (da.width > 0 && da.height > 0)
            {
                GTool.GetRenderMat(renderer).SetFloat(RaidDangerManager.shaderParamIdHeight, dis);
                da.height = dis;
            }
            else
            {
                GTool.GetRenderMat(renderer).SetFloat(RaidDangerManager.shaderParamIdRNear, da.rNear/dis);
                GTool.GetRenderMat(renderer).SetFloat(RaidDangerManager.shaderParamIdRFar, 1);
                thisTf.localScale = new Vector3(dis, dis, dis);
                da.rFar = dis;
            }
        }
    }

    #endregion

    /// <summary>
    /// 基本参数
    /// </summary>
    /// <param name="lockTarget">目标transform</param>
    /// <param name="oriPos">原点</param>
    /// <param name="dir">方向</param>
    /// <param name="rNear">距离</param>
    /// <param name="ang">角度</param>
    /// <param name="width">长</param>
    /// <param name="height">宽</param>
    public void Init(Transform lockTarget, Vector3 oriPos, Vector3 dir, float rNear, float rFar, int ang, float width = 0, float height = 0)
    {
        // Nonzero width and height choose the rectangle. Otherwise the sector's radii go to the
        // shader as a ratio with the outer radius fixed at 1, and the object's scale supplies the
        // real size; for example, rNear 3 and rFar 12 give 0.25 and a scale of 12.
        if (width != 0 && height != 0)
        {
            GTool.GetRenderMat(renderer).SetFloat(RaidDangerManager.shaderParamIdWidth, width);
            GTool.GetRenderMat(renderer).SetFloat(RaidDangerManager.shaderParamIdHeight, height);
        }
        else
        {
            GTool.GetRenderMat(renderer).SetInt(RaidDangerManager.shaderParamIdAng, ang);
            GTool.GetRenderMat(renderer).SetFloat(RaidDangerManager.shaderParamIdRNear, rNear/rFar);
            GTool.GetRenderMat(renderer).SetFloat(RaidDangerManager.shaderParamIdRFar, 1);
            thisTf.localScale = new Vector3(rFar, rFar, rFar);
        }

        SetData(oriPos, dir, rNear, rFar, ang, width, height);
        // Set last, so Update only starts tracking once the area data exists.
        this.lockTarget = lockTarget;
    }

    private void SetData(Vector3 oriPos, Vector3 dir, float rNear, float rFar, int ang, float width = 0, float height = 0)
    {
        da = new DangerArea(oriPos, dir, width, height, rNear, rFar, ang);
    }

}
