/*
 * Keeps the base gun behaviour but broadcasts gun_change after each shot and each finished reload.
 * The constructor lets the first shot fire immediately.
 */
using UnityEngine;

namespace Fighting
{
    public class MachineGunLogic : BaseGunLogic
    {
        public MachineGunLogic(FightWeaponManager fwm)
        {
            this.fwm = fwm;
            nextFireTime = Time.time;
        }

        public override void OnFire(Collider[] collider, object[] data)
        {
            base.OnFire(collider, data);
            WponDataRefresh(fwm.curWpon.curWpon);
        }

        public override void onReloadFinish(FightWeaponScript script)
        {
            base.onReloadFinish(script);
            WponDataRefresh(fwm.curWpon.curWpon);
        }
    }
}
