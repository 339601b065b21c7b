/// <summary>
/// Ids and constants read through EUavAttrSubType.*.
/// </summary>
public enum EUavAttrSubType
{
    AttrUAV = 0,
    AttrPerson = 1,
}
