/// <summary>
/// Holds one marquee message; Init is the only writer, storing the id, casting the int type to
/// MarqueeType and keeping the text, which the getters return.
/// </summary>
public class MarqueeData
{
    // Propertites
    private int _id;
    private MarqueeType _type;
    private string _content;

    #region Marquee Manager

    public MarqueeData()
    {
    }

    public int Id
    {
        get { return _id; }
    }

    internal MarqueeType Type
    {
        get { return _type; }
    }

    public string Content
    {
        get { return _content; }
    }

    #endregion

    public void Init(int id, int type, string content)
    {
        _id = id;
        _type = (MarqueeType) type;
        _content = content;
    }
}
