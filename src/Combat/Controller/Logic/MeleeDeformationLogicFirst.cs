/*
 * Lets the deformation melee weapon use its secondary button to trigger its sub-logic, and blocks
 * primary attacks while that sub-logic is running.
 */
namespace Combat.Controller.Logic
{
    /// <summary>
    /// 变形拳武器逻辑
    /// </summary>
    public class MeleeDeformationLogicFirst : MeleeLogicFirst
    {
        protected override void Fire(bool press)
        {
            if (subLogic != null && subLogic.Doing)
                return;
            base.Fire(press);
        }

        protected override void Fire2(bool press)
        {
            // This triggers only on press, and only when the sub-logic exists, is idle, and no
            // reload or take-out is in progress.
            if (press && subLogic != null && !subLogic.Doing && !reloading && !_taking)
            {
                showing = false;
                subLogic.Trigger();
            }
        }
    }
}
