/// <summary>
/// Ids read through RaidMSGDefine.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum RaidMSGDefine
{
    Echo_RaidTcRadio = 31800,
}
