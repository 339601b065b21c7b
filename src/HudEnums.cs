/// <summary>
/// HUD download states plus level, background, load and destroy kinds; most of them start at None 0
/// and count up implicitly.
/// </summary>
public enum HttpDownState
{
    None = 0,
    StartLoad,
    StartLoadFailed,
    ParsingResources,
    ParsingResourcesFailed,
    Announcement,
    LoadSuccess,
    ApplicationQuit,
    StartCopy,
}
public enum HudLevelType
{
    None = 0,
    MainMenu = 1,
    NestPanel = 2,
    Middle = 3,
    PopPanel = 4,
    Tips = 5,
}
public enum HudReturnBgType
{
    None = 0,
    Type1 = 1,
    Type2 = 2,
    Type3 = 3,
    Custom = 20,
}
public enum HudLoadType
{
    None          = 0,
    Download      = 1,
    Loader        = 2,
}
public enum HudDestroyType
{
    None = 0,
    Destroy  = 1,
    Hide = 2,
    /// <summary>
    /// Implicit, following Hide at 2, so Destory is 3 and differs from Destroy.
    /// </summary>
    Destory,
}
