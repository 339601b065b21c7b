/// <summary>
/// Ids read through EUavAttrSubType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EUavAttrSubType
{
    AttrUAV = 0,
    AttrPerson = 1,
}
