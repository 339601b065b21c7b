using UnityEngine;

public class ALG
{
    /// <summary>
    /// 朝向目标的旋转，保持上方向朝上
    /// </summary>
    /// <param name="target"></param>
    /// <param name="self"></param>
    /// <returns></returns>
    public static Quaternion LookAt(Vector3 target, Vector3 self)
    {
        // Points forward at the target, then rolls around that axis so that local up lines up with
        // world up projected off the view direction.
        Vector3 dir = target - self;
        Quaternion rot = Quaternion.FromToRotation(Vector3.forward, dir);
        Vector3 rotUp = rot * Vector3.up;
        Vector3 rotForward = rot * Vector3.forward;
        Vector3 worldUp = Vector3.up;
        float dot = Vector3.Dot(rotForward, worldUp);
        Vector3 projUp = worldUp - rotForward * dot;
        projUp.Normalize();
        float cos = Mathf.Clamp(Vector3.Dot(projUp, rotUp), -1f, 1f);
        // Acos gives an angle without a sign. The sign of the roll about the forward axis is taken
        // from the cross product of the two up vectors.
        float angle = Mathf.Acos(cos) * Mathf.Rad2Deg;
        if (Vector3.Dot(Vector3.Cross(rotUp, projUp), rotForward) < 0f)
            angle = -angle;
        Quaternion roll = Quaternion.AngleAxis(angle, rotForward);
        return roll * rot;
    }

    /// <summary>
    /// 设置NGUI进度条
    /// </summary>
    /// <param name="bar"></param>
    /// <param name="value"></param>
    public static void SetNGUIProgressSlider(UISprite bar, float value)
    {
        bar.fillAmount = value;
        // The draw region is cropped to the fill from the left, or from the right when the bar is
        // inverted. For example, 0.3 inverted gives x from 0.7 to 1.
        bar.drawRegion = bar.invert ? new Vector4(1f - bar.fillAmount, 0f, 1f, 1f) : new Vector4(0f, 0f, bar.fillAmount, 1f);
        // Fills at or below 0.001 hide the sprite, so no sliver is drawn.
        bar.enabled = bar.fillAmount > 0.001f;
    }
}
