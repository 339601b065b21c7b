/// <summary>
/// Holder of the ToolEnum id types.
/// </summary>
public class ToolEnum
{
    /// <summary>
    /// Ids and constants read through MSG_GUIDE_STATE.*.
    /// </summary>
    public enum MSG_GUIDE_STATE
    {
        GUIDE_SIGHT_STATE_CHANGE_OTHER = 33100,
        GUIDE_QUICK_CHANGE_EFFECT = 33101,
        GUIDE_CHANGE_GUN_EFFECT = 33102,
    }
}
