/*
 * Declares the contract a drone controller fulfils and the states of its button. The controller
 * joins clearing, per-frame update, controller, notify and sync contracts, and exposes its
 * transform, sync, movement and animation components.
 */
using Combat.Controller;
using Interface;
using UnityEngine;

namespace Combat.UAV
{
    public enum UAVType
    {
        None = 0,
    }

    public interface IUAVController : IClear, IUpdate, IBaseGameController, ICombatInternalNotify, IPhotonSync
    {
        /// <summary>
        /// UAVType declares only None, so None is the only named value available here.
        /// </summary>
        UAVType type { get; }

        Transform Self { get; }
        UavThirdFightComponent sync { get; }
        UavMoveComponent move { get; }
        UavAnimaComponent anim { get; }
        bool isInit { get; }
        void Initialize(BasicController bc, object[] data, int[] property);
        void Hide();
        void Reborn();
    }
    public enum UAVBtnState
    {
        /// <summary>
        /// 没有该无人机
        /// </summary>
        None,
        /// <summary>
        /// 已拥有（没解锁）
        /// </summary>
        Lock,
        /// <summary>
        /// 未拥有
        /// </summary>
        Close,
        /// <summary>
        /// 已拥有（已解锁）
        /// </summary>
        Open,
        /// <summary>
        /// 冷却阶段
        /// </summary>
        Cd,
    }
}
