/*
 * Holds static enemy flags that are shared process-wide and can be changed at run time.
 */
using UnityEngine;

public class EnemyUtility {

    public static bool EnableEnemy = true;
    public static bool isManuallyAdd = false;

    /// <summary>
    /// 仅仅是为了测试，默认值 false
    /// </summary>
    public static bool StopWhenAttack = false;
}
