/*
 * Turns a fight controller's movement state into third-person animation blend data and maps item
 * data to a weapon animation category. LateUpdate sets the stance from crouching, then standAction
 * picks the walk type from grounded state and touch input, and Direction sets the facing. The
 * pause check runs last and can override the walk type. GetWeaponType is independent of the rest
 * and reads only classType, subclass and baseID.
 */
using UnityEngine;
using Fighting;

namespace Fighting
{
    public class FightAnimUpdate
    {
        public FightAnimUpdate()
        {
        }

        /// <summary>
        /// Writes into the caller's data object instead of returning a value. A null ctrl leaves
        /// data exactly as it was.
        /// </summary>
        public void LateUpdate(NewAnimBlend.AnimDataThirdBlend data, FightController ctrl)
        {
            if (ctrl == null) {
                return;
            }
            FightFPSController controller = ctrl.controller;
            if (!controller.Crouching) {
                data.standType = NewAnimBlend.EStandType.Stand;
            }
            else {
                data.standType = NewAnimBlend.EStandType.Crouch;
            }
            // The pause override has to come after standAction, otherwise standAction would
            // replace Idle with Walk or Jump.
            standAction(data, controller);
            if (ctrl.pause) {
                data.walkType = NewAnimBlend.EWalkType.Idle;
            }
        }

        /// <summary>
        /// Being airborne always gives Jump, whatever the input. On the ground, a touch direction
        /// longer than 0.01 counts as walking, and only then is dir updated, so Idle keeps the last
        /// facing.
        /// </summary>
        private void standAction(NewAnimBlend.AnimDataThirdBlend data, FightFPSController controller)
        {
            if (controller.grounded) {
                Vector3 move = controller.touchDirection;
                if (move.magnitude > 0.01f) {
                    data.walkType = NewAnimBlend.EWalkType.Walk;
                    Direction(data, move);
                }
                else {
                    data.walkType = NewAnimBlend.EWalkType.Idle;
                }
            }
            else {
                data.walkType = NewAnimBlend.EWalkType.Jump;
            }
        }

        /// <summary>
        /// Backward wins over sideways: (0.5, 0, -0.2) gives Back. Otherwise x beyond ±0.1 picks a
        /// side, so (-0.3, 0, 1) gives Left and (0.05, 0, 1) gives Forward. The y component is
        /// ignored.
        /// </summary>
        private void Direction(NewAnimBlend.AnimDataThirdBlend data, Vector3 direction)
        {
            if (direction.z < 0) {
                data.dir = NewAnimBlend.EDir.Back;
            }
            else {
                if (direction.x > 0.1f) {
                    data.dir = NewAnimBlend.EDir.Right;
                }
                else {
                    if ((direction.x < -0.1f)) {
                        data.dir = NewAnimBlend.EDir.Left;
                    }
                    else {
                        data.dir = NewAnimBlend.EDir.Forward;
                    }
                }
            }
        }

        /// <summary>
        /// For classType 1 the single baseID is checked first, so that item is Gatling whatever its
        /// subclass, and unlisted subclasses fall back to LongGun. For classType 2 every subclass
        /// except 19 gives Knife. Any other classType, and classType 3 with an unlisted subclass,
        /// ends at None.
        /// </summary>
        public NewAnimBlend.EWeaponsType GetWeaponType(DataItemBase data)
        {
            if (data == null) {
                return NewAnimBlend.EWeaponsType.None;
            }
            if (data.classType == 1) {
                if (data.baseID == 10309761) {
                    return NewAnimBlend.EWeaponsType.Gatling;
                }
                if (data.subclass == 7) {
                    return NewAnimBlend.EWeaponsType.None;
                }
                if (data.subclass == 1) {
                    return NewAnimBlend.EWeaponsType.ShortGun;
                }
                if (data.subclass == 16) {
                    return NewAnimBlend.EWeaponsType.Gatling;
                }
                if (data.subclass == 17) {
                    return NewAnimBlend.EWeaponsType.Suncha;
                }
                if (data.subclass == 18) {
                    return NewAnimBlend.EWeaponsType.Bowvs;
                }
                return NewAnimBlend.EWeaponsType.LongGun;
            }
            else {
                if (data.classType == 3) {
                    if (data.subclass == 1) {
                        return NewAnimBlend.EWeaponsType.Bomb;
                    }
                    if (data.subclass == 4) {
                        return NewAnimBlend.EWeaponsType.C4;
                    }
                    if (data.subclass == 5) {
                        return NewAnimBlend.EWeaponsType.RPG;
                    }
                }
                else {
                    if (data.classType == 2) {
                        if (data.subclass == 19) {
                            return NewAnimBlend.EWeaponsType.Glovevs;
                        }
                        return NewAnimBlend.EWeaponsType.Knife;
                    }
                }
            }
            return NewAnimBlend.EWeaponsType.None;
        }
    }
}
