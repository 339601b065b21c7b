/*
 * Cadence logic on top of the base gun. OnWaitFire only reports whether the fspeed period has
 * passed, and OnFireReady sets the next allowed time before the base casts the ray, so the timer
 * moves only with real shots. The constructor delays the first shot by one period.
 */
using UnityEngine;

namespace Fighting
{
    public class SnipeLogic : BaseGunLogic
    {
        public SnipeLogic(FightWeaponManager fwm)
        {
            this.fwm = fwm;
            if (this.fwm.curWpon != null && this.fwm.curWpon.curWpon != null)
            {
                nextFireTime = Time.time + this.fwm.curWpon.curWpon.fspeed * 0.001f;
            }
        }

        public override bool OnWaitFire(FightWeaponScript wpon)
        {
            if (!wpon.reloading)
            {
                FightRunData curWpon = wpon.curWpon;
                if (curWpon.cartridge == 0)
                {
                    return true;
                }
                float secondPerFire = curWpon.fspeed * 0.001f;
                // If nextFireTime lags more than one period behind, it is pulled to just before
                // now so the shot is allowed immediately. For example, fspeed 1500 means 1.5 s
                // between shots.
                if (Time.time - secondPerFire > nextFireTime)
                {
                    nextFireTime = Time.time - Time.deltaTime;
                }
                if (nextFireTime < Time.time && curWpon.cartridge != 0)
                {
                    return false;
                }
            }
            return true;
        }
        public override bool OnFireReady(FireRay fireRay, FightWeaponScript wpon)
        {
            fwm.controller.rpc.RPC_UpperAnim(NewAnimBlend.EUpperState.Fire, 0);
            FightRunData curWpon = wpon.curWpon;
            nextFireTime = Time.time + curWpon.fspeed * 0.001f;
            return base.OnFireReady(fireRay, wpon);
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
