/// <summary>
/// Configuration of one activity entry in the list.
/// </summary>
public class DataActivity
{
    /// <summary>
    /// 活动id
    /// </summary>
    public int id;
    /// <summary>
    /// 活动类型
    /// </summary>
    public ActivityType type;
    /// <summary>
    /// 活动板块Icon
    /// </summary>
    public string icon;
    /// <summary>
    /// 背景图标
    /// </summary>
    public int groundId;
    /// <summary>
    /// 活动标题
    /// </summary>
    public string title;
    /// <summary>
    /// 活动周期
    /// </summary>
    public string periodic;
    /// <summary>
    /// 活动参数
    /// </summary>
    public string parameter;
    /// <summary>
    /// 活动标题图片
    /// </summary>
    public string titleIcon;
    /// <summary>
    /// 档期是否展示(csv的信息)
    /// </summary>
    public bool activityShow;

    /// <summary>
    /// 活动标题
    /// </summary>
    public string TitleDes;
    /// <summary>
    /// 活动内容
    /// </summary>
    public string Des;

    /// <summary>
    /// 实现数据的克隆
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
        return this.MemberwiseClone();
    }
}
