/// <summary>
/// Ids read through ServerEventDefine.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ServerEventDefine
{
    SE_AttackPointTry = 32900,
}
