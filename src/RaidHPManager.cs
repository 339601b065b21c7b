using UnityEngine;

/// <summary>
/// Finds the HP bar (RaidHPItem) of a raid monster that is not a boss; the bar sits under the
/// monster's object.
/// </summary>
public class RaidHPManager
{
    static RaidHPManager _inst;

    public static RaidHPManager Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new RaidHPManager();
            }
            return _inst;
        }
    }

    /// <summary>
    /// The monster's bar, or null when the monster is gone or has none.
    /// </summary>
    public RaidHPItem GetItem(RaidMonController mon)
    {
        if (mon == null)
        {
            return null;
        }
        return mon.GetComponentInChildren<RaidHPItem>();
    }
}
