/*
 * UI-only hooks for another window opening or closing and for the local player's rebirth and
 * death.
 */
using UnityEngine;

/// <summary>
/// 模式的UI特殊处理(仅仅用来处理比如：资格赛，谁强谁弱。即视是UI相关的，暂无用于逻辑关联)
/// </summary>
public interface IUIModeSpecialBehaviour
{
    void OnOpenOtherWin();
    void OnCloseOtherWin();
    void OnSelfReborn();
    void OnSelfDie();
}
