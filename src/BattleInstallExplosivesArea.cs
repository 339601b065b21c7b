// The project's area where the bomb (C4) can be planted: a trigger that knows whether a player stands in it,
// and tells the mode when the local player enters or leaves it.
using UnityEngine;

public class BattleInstallExplosivesArea : MonoBehaviour
{
    public int areaId;

    private int _inside;

    /// <summary>
    /// True while a player (an object tagged "Player") is within the area.
    /// </summary>
    public bool IsIn { get { return _inside > 0; } }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.CompareTag("Player"))
        {
            _inside++;
        }
        Tell(other, true);
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.root.CompareTag("Player") && _inside > 0)
        {
            _inside--;
        }
        Tell(other, false);
    }

    void Tell(Collider other, bool isIn)
    {
        if (Combat.CombatTool.first != null && other.transform.root == Combat.CombatTool.first.transform.root)
        {
            ModeNotify.Broadcastmsg<object[]>(Combat.Game.ModeEvent.IsInActionArea, new object[] { isIn, areaId });
        }
    }
}
