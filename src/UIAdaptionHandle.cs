/*
 * Computes the screen scale relative to a 1136 by 640 layout and the world-space corners of that
 * layout around a root transform, caching areas by root instance ID. GetUIRootArea recomputes the
 * area on every call, so the cache holds the latest result per root until RemoveUIRootArea drops
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

public struct AdaptionScreen
{
    public bool isInit;//是否初始化
    public int width;//屏幕适配宽 ， 最终适配宽
    public int height;//屏幕适配高 ， 最终适配高
    public float scale;//屏幕适配缩放
    /// <summary>
    /// 重写ToString函数
    /// </summary>
    public override string ToString()
    {
        return string.Format("[AdaptionScreen width={0}, height={1}, scale={2}]", width, height, scale);
    }
}

public struct AdaptionArea
{
    public bool isInit;//是否初始化
    public Vector3 lb;//左下角
    public Vector3 rt;//右上角
    public Vector3 center
    {
        get { return Vector3.zero; }
    }
    /// <summary>
    /// 重写ToString函数
    /// </summary>
    public override string ToString()
    {
        return string.Format("[AdaptionArea left & Bottom={0}, right & top={1}, size={2}]",
            lb, rt, rt - lb);
    }
}

public class UIAdaptionHandle
{
    /// <summary>
    /// Default area with zero corners, returned for a null root.
    /// </summary>
    private static AdaptionArea NULL = new AdaptionArea();
    private static AdaptionScreen mScreen = new AdaptionScreen();
    private static Dictionary<int, AdaptionArea> dic = new Dictionary<int, AdaptionArea>();
    /// <summary>
    /// 获取UIRoot所占据的屏幕坐标信息
    /// </summary>
    public static AdaptionArea GetUIRootArea(Transform root)
    {
        if (root == null)
        {
            return NULL;
        }
        int insID = root.GetInstanceID();
        if (!dic.ContainsKey(insID))
        {
            AddUIRootArea(root);
        }
        // Recomputed even when cached, so a changed screen size or root transform is picked up.
        AdaptionScreen mScreen = CalculateScreen();
        dic[insID] = CalculateAdaptionArea(root.transform, ref mScreen);
        return dic[insID];
    }
    /// <summary>
    /// 添加根节点屏幕信息
    /// </summary>
    // @param root UIRoot
    public static void AddUIRootArea(Transform root)
    {
        if (root == null)
        {
            return;
        }
        int insID = root.GetInstanceID();
        if (!dic.ContainsKey(insID))
        {
            AdaptionScreen mScreen = CalculateScreen();
            dic.Add(insID, CalculateAdaptionArea(root.transform, ref mScreen));
        }
    }
    /// <summary>
    /// 移除根节点屏幕信息
    /// </summary>
    // @param root UIRoot
    public static void RemoveUIRootArea(Transform root)
    {
        if (root == null)
        {
            return;
        }
        int insID = root.GetInstanceID();
        if (dic.ContainsKey(insID))
        {
            dic.Remove(insID);
        }
    }
    /// <summary>
    /// 界面适配屏幕计算
    /// </summary>
    public static AdaptionScreen CalculateScreen()
    {
        // Shared static struct returned by value, so callers get a copy; 1024x768 gives a scale of
        // about 0.751.
        mScreen.scale = Screen.width / (1136f * (Screen.height / 640f));

        mScreen.height = 640;
        // Keeps the height at 640 and matches the screen's aspect: ceil(1136 * 0.751) = 854.
        mScreen.width = Mathf.CeilToInt(1136f * mScreen.scale);

        mScreen.isInit = true;

        return mScreen;
    }
    /// <summary>
    /// 计算最佳父类坐标和尺寸信息
    /// </summary>
    // @param uiroot 锚节点
    // @param mScreen 界面适配屏幕
    public static AdaptionArea CalculateAdaptionArea(Transform uiroot, ref AdaptionScreen mScreen)
    {
        AdaptionArea info = new AdaptionArea();
        // Corners lie half the adapted size either side of the root's origin, for example (-427,
        // -320) to (427, 320), converted to world space by the root's transform.
        info.lb = uiroot.TransformPoint(new Vector3(mScreen.width * -0.5f, mScreen.height * -0.5f, 0));
        info.rt = uiroot.TransformPoint(new Vector3(mScreen.width * 0.5f, mScreen.height * 0.5f));
        return info;
    }
}
