/*
 * Byte-sized control modes; RPCController shares 0 with None.
 */
namespace Combat.Enum
{
    public enum CtrlMode : byte
    {
        None,
        First,
        Third,
        FRAME,
        Close,
        Normal,
        RPCController = None,
    }
}
