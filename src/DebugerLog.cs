/// <summary>
/// The log switch of the project's Debuger, which DebugerSystem sets from its EnableSystem flag on Start.
/// </summary>
public static class Debuger
{
    public static bool EnableLog;
}
