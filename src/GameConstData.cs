using UnityEngine;

/// <summary>
/// Fixed values of the client: camera views, tab label colours, time spans and the pay rate.
/// </summary>
public class GameConstData
{
    public static int VR_FOV = 60;
    public static int DEF_VIEW = 50;
    public static int DEF_VIEW_Scene = 45;
    public static int DEF_VIEW_Aug_Wpon = 50;

    public static Color COLOR_SELECT_2 = Color.white;
    public static Color COLOR_UNSELECT_2 = new Color(172f / 255f, 207f / 255f, 229f / 255f);

    public const int Seconds_OnePerHour = 3600;
    public const int Seconds_OnePerDay = 86400;

    public static int rate = 1;

    /// <summary>
    /// Screen density against the 160 dpi of a base phone screen; 1 when the platform gives none.
    /// </summary>
    public static float dpi
    {
        get { return Screen.dpi == 0f ? 1f : Screen.dpi / 160f; }
    }
}
