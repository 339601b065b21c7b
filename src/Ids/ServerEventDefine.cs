/// <summary>
/// Ids and constants read through ServerEventDefine.*.
/// </summary>
public enum ServerEventDefine
{
    SE_AttackPointTry = 32900,
}
