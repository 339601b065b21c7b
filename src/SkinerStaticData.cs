/// <summary>
/// Skin of a new player before the server sends one.
/// </summary>
public class SkinerStaticData
{
    public static int defaultSkinnerID = 0;
}
