/*
 * Derives third-person animation blend settings from a motor's movement state, and maps a weapon
 * form to the weapon category used for animation. RefreshPose is the entry point. It writes the
 * stand type from the crouch input, then hands off to standAction for the walk type. standAction
 * calls the enum overload of Direction only while the motor is grounded and moving. Every result
 * is written into the AnimDataThirdBlend passed in, so the caller owns that object and reads it
 * afterwards. GetWeaponType is independent of the pose path: it reads only the form's UI fields.
 */
using NewAnimBlend;
using UnityEngine;
using Combat.Data;
using Combat.Enum;

namespace Combat.Controller.AnimatorStateMachine
{
    public class AnimatorThirdPose
    {
        public AnimatorThirdPose()
        {
        }

        public void RefreshPose(AnimDataThirdBlend data, CombatMotor motor)
        {
            // A null motor leaves the blend data completely untouched, including its previous
            // stand and walk types.
            if (motor == null)
                return;

            if (!motor.inputCrouch)
            {
                data.standType = EStandType.Stand;
            }
            else
            {
                data.standType = EStandType.Crouch;
            }

            standAction(data, motor);
        }

        private void standAction(AnimDataThirdBlend data, CombatMotor motor)
        {
            // Airborne always wins, so a crouching jump still reports Jump. dir is written only on
            // the grounded-and-moving path, so Idle and Jump keep whatever direction was last set.
            if (motor.grounded)
            {
                if (motor.dirType != MoveDirection.NONE)
                {
                    data.walkType = EWalkType.Walk;
                    Direction(data, motor.dirType);
                }
                else
                {
                    data.walkType = EWalkType.Idle;
                }
            }
            else
            {
                data.walkType = EWalkType.Jump;
            }
        }

        private void Direction(AnimDataThirdBlend data, MoveDirection dir)
        {
            if (dir == MoveDirection.FORWARD)
            {
                data.dir = EDir.Forward;
            }
            else if (dir == MoveDirection.BACK)
            {
                data.dir = EDir.Back;
            }
            else if (dir == MoveDirection.RIGHT || dir == MoveDirection.RIGHT_BACK || dir == MoveDirection.RIGHT_FORWARD)
            {
                data.dir = EDir.Right;
            }
            else if (dir == MoveDirection.LEFT || dir == MoveDirection.LEFT_BACK || dir == MoveDirection.LEFT_FORWARD)
            {
                data.dir = EDir.Left;
            }
            else
            {
                data.dir = EDir.None;
            }
        }
        /// <summary>
        /// Backward motion takes priority over sideways, and x has a dead zone of ±0.1. For
        /// example, (0.5, 0, -1) gives Back, (0.05, 0, 1) gives Forward, and (0.2, 0, 1) gives
        /// Right.
        /// </summary>
        private void Direction(AnimDataThirdBlend data, Vector3 direction)
        {
            if (direction.z < 0)
            {
                data.dir = EDir.Back;
            }
            else if (direction.x > 0.1f)
            {
                data.dir = EDir.Right;
            }
            else if (direction.x < -0.1f)
            {
                data.dir = EDir.Left;
            }
            else
            {
                data.dir = EDir.Forward;
            }
        }
        public EWeaponsType GetWeaponType(CombatForm form)
        {
            if (form == null) return EWeaponsType.None;
            WponSoft soft = (WponSoft)form.ui.weaponsoft;
            WponType type = (WponType)form.ui.subclass;

            // This single form id is forced to Gatling before any subclass or category check,
            // whatever its other fields say.
            if (form.ui.id == 10309761)
                return EWeaponsType.Gatling;

            // The subclass checks run before the softness-category checks. A form whose subclass
            // matches one of these four therefore never falls through to LongGun, ShortGun, Bomb,
            // C4 or Knife.
            if (type == WponType.Gatling)
                return EWeaponsType.Gatling;

            if (type == WponType.Suncha)
                return EWeaponsType.Suncha;

            if (type == WponType.Bowvs)
                return EWeaponsType.Bowvs;

            if (type == WponType.Glovevs)
                return EWeaponsType.Glovevs;

            if (soft == WponSoft.Main)
                return EWeaponsType.LongGun;

            if (soft == WponSoft.Secondary)
                return EWeaponsType.ShortGun;

            if (soft == WponSoft.Throw)
                return EWeaponsType.Bomb;

            if (soft == WponSoft.C4)
                return EWeaponsType.C4;

            if (soft == WponSoft.Melee)
                return EWeaponsType.Knife;

            return EWeaponsType.None;
        }
    }
}
