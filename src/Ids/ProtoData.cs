/// <summary>
/// Ids read through ProtoData.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class ProtoData
{
    public const int RewardPropData = 35300;
}
