/// <summary>
/// Plain marquee entry record; MarqueeManager reads id, desc and cdtime from it.
/// </summary>
public class MarqueeServer
{
    public int id;
    public int type;
    public int positon;
    public string desc;
    public int cdtime;

    public MarqueeServer()
    {
    }
}
