// The project's area where the bomb (C4) can be planted (missing from src/): a trigger that knows whether a player stands in it.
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
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.root.CompareTag("Player") && _inside > 0)
        {
            _inside--;
        }
    }
}
