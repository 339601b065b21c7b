/*
 * Movement contract: a destination with a completion callback, speed, reach distance and velocity,
 * and a two-state motor mode.
 */
using UnityEngine;
using Combat.Controller;
namespace Interface
{
    public interface IMotor : IBehaviour
    {
        bool canMove { get; set; }
        bool TargetReached { get; set; }
        Callback onTargetReached { get; set; }
        Vector3 desiredVelocity { get; set; }
        Vector3 distance { get; set; }
        void SetDestination(Vector3 target, Callback callback);
        void SetSpeed(float speed);
        float reachDistance { get; set; }
    }

    /// <summary>
    /// 运动
    /// </summary>
    public enum MotorState
    {
        /// <summary>
        /// DELTA is 0, so it is the default when a MotorState is left unset.
        /// </summary>
        DELTA = 0,
        POINT = 1,
    }
}
