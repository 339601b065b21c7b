/// <summary>
/// Ids and constants read through ProtoIDs.*.
/// </summary>
public enum ProtoIDs
{
    UD_ESIncomeList = 25900,
    UD_ESConvertReward = 25901,
}
