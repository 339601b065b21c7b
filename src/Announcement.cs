/// <summary>
/// Holds one announcement's id, body text and times value, each exposed through a plain get/set
/// property over its field.
/// </summary>
public class Announcement
{
    int id;
    //    关闭公告窗口后要显示多少次？ = _times
    int _times;
    string _content;

    public int Id
    {
        get { return id; }
        set { id = value; }
    }

    public int Times
    {
        get { return _times; }
        set { _times = value; }
    }

    public string Content
    {
        get { return _content; }
        set { _content = value; }
    }

}
