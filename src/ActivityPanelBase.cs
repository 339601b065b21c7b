/*
 * Activity<T> requires a Type and an Init(object). ActivityPanelBase reports its serialized type
 * and adds Init(DataActivity), which activates the panel and stores the data.
 */
using UnityEngine;
using System;
/// <summary>
/// 活动基类
/// </summary>
public abstract class Activity<T> : MonoBehaviour
{
    public abstract T Type { get;}
    public abstract void Init(object data);
}

public class ActivityPanelBase : Activity<ActivityType>
{
    public ActivityType type;

    /// <summary>
    /// Empty; an argument typed as DataActivity picks the Init(DataActivity) overload below
    /// instead.
    /// </summary>
    public override void Init(object data)
    {

    }

    public override ActivityType Type
    {
        get { return type; }
    }

    private DataActivity _data;

    /// <summary>
    /// 设置活动的基本信息（id，elabel,type）
    /// </summary>
    public virtual void Init(DataActivity data)
    {
        gameObject.SetActive(true);
        _data = data;
    }


}
