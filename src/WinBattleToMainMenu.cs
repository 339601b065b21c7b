/*
 * Calls AssetCache.Inst.GotoBattle on start, then loads MainMenu asynchronously half a second
 * later.
 */
using UnityEngine;

public class WinBattleToMainMenu : MonoBehaviour
{

    void Start()
    {
        AssetCache.Inst.GotoBattle();
        Invoke("BattleToWin", 0.5f);
    }

    void BattleToWin()
    {
        GameRunningData.Instance.LoadLevelAsync("MainMenu");
    }
}
