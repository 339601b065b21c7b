/// <summary>
/// Ids and constants read through RaidMSGDefine.*.
/// </summary>
public enum RaidMSGDefine
{
    Echo_RaidTcRadio = 16008,
}
