/// <summary>
/// Ids and constants read through MsgType.*.
/// </summary>
public class MsgType
{
    public const int Gac_SlotMachineOk = 36600;
    public const int DataKit = 36601;
}
