// The project's bot manager of the offline free-for-all match: first kill of the match, and spawning anywhere.
using UnityEngine;

public class PersonKillManager : BOTManager
{
    /// <summary>
    /// True until the match's first kill has been announced.
    /// </summary>
    public bool FirstKill = true;

    /// <summary>
    /// Puts the bot on one of all the spawn points, taken at random; points stay in use for the next spawn.
    /// </summary>
    public void RandomBornPos(Transform bot)
    {
        if (_spawnPtsList == null || _spawnPtsList.Length == 0)
        {
            return;
        }
        BattleSpawnPoint point = _spawnPtsList[Random.Range(0, _spawnPtsList.Length)];
        bot.position = point.transform.position;
    }
}
