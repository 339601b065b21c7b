/// <summary>
/// Ids read through ProtoIDs.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ProtoIDs
{
    UD_ESIncomeList = 25900,
    UD_ESConvertReward = 25901,
}
