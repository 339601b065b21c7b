using UIFight.Part;
using UnityEngine;

/// <summary>
/// Plain scope overlay with only a background texture.
/// </summary>
public class CrosshairSnipe1 : CrosshairSnipe
{
    /// <summary>
    /// 初始化渲染准星UI
    /// </summary>
    /// <param name="sight"></param>
    public override void Init(PartGunSight sight)
    {
        // Starts closed, so a newly loaded scope is not visible until Open is called.
        Close(sight);
    }

    /// <summary>
    /// 清除准星
    /// </summary>
    /// <param name="sight"></param>
    public override void Clear(PartGunSight sight)
    {
        Close(sight);
    }

    /// <summary>
    /// 打开准星
    /// </summary>
    /// <param name="sight"></param>
    public override void Open(PartGunSight sight)
    {
        if(background != null) {
            background.transform.localPosition = Vector3.zero;
            // Depth 21 is set on open so the background draws at that layer while scoped.
            background.depth = 21;
        }
    }

    /// <summary>
    /// 关闭准星
    /// </summary>
    /// <param name="sight"></param>
    public override void Close(PartGunSight sight)
    {
        if(background != null) {
            background.transform.localPosition = Vector3.right * 10000f;
        }
    }
}
