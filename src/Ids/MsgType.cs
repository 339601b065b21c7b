/// <summary>
/// Ids read through MsgType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class MsgType
{
    public const int Gac_SlotMachineOk = 36600;
    public const int DataKit = 36601;
}
