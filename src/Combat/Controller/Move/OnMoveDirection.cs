using UnityEngine;
using Combat.Enum;

namespace Combat.Controller.Move
{
    /// <summary>
    /// 移动方向回调
    /// </summary>
    public delegate void OnMoveDirection(MoveDirection direction, float euler, ref Vector3[] point);
}
