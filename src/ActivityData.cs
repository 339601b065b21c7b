/*
 * Read-only data holder for one activity: ids, channel and server, title texts and pictures, type,
 * content, button flag and start and end times. Each private field is exposed through a get-only
 * property, and the class declares no constructor or setters.
 */
using UnityEngine;

/// <summary>
/// Empty common base type for activity data.
/// </summary>
public class ActivityDataBase
{
}

public class ActivityData : ActivityDataBase
{
    private int _ActivityId;

    private int _ChannelId;

    private int _ServerId;

    private string _TitlePic;

    private string _TitleMark;

    private string _Name;

    private ActivityRewardType _Type;

    private string _Title;

    private string _Content; 

    private string _Piccontent;

    private int _ButtonShow;

    /// <summary>
    /// The start and end times are stored as plain ints, and the class does not convert them.
    /// </summary>
    private int _ActivityStartTime;

    private int _ActivityEndTime;

    public int ActivityId
    {
        get { return _ActivityId; }
    }

    public int ChannelId
    {
        get { return _ChannelId; }
    }

    public int ServerId
    {
        get { return _ServerId; }
    }

    public string TitlePic
    {
        get { return _TitlePic; }
    }

    public string TitleMark
    {
        get { return _TitleMark; }
    }

    public string Name
    {
        get { return _Name; }
    }

    public ActivityRewardType Type
    {
        get { return _Type; }
    }

    public string Title
    {
        get { return _Title; }
    }

    public string Content
    {
        get { return _Content; }
    }

    public string Piccontent
    {
        get { return _Piccontent; }
    }

    public int ButtonShow
    {
        get { return _ButtonShow; }
    }

    public int ActivityStartTime
    {
        get { return _ActivityStartTime; }
    }

    public int ActivityEndTime
    {
        get { return _ActivityEndTime; }
    }
}
