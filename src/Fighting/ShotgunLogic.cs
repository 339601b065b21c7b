/*
 * Shell-by-shell reloading on top of the base gun. onReload starts or continues the reload while
 * Check says the clip has room and the reserve has shells. onReloadLoop loads one shell in the
 * RELOAD state, calls onReload again and reports whether more are needed. The anim state saved in
 * onReload lets OnWaitFire clear the reloading flag so a shot can cut in.
 */
using UnityEngine;

namespace Fighting
{
    public class ShotgunLogic : BaseGunLogic
    {
        public FightAnimtor.State state;
        public ShotgunLogic(FightWeaponManager fwm)
        {
            this.fwm = fwm;
            // Makes the reload animation run in repeated steps rather than as one clip swap.
            multyReload = true;
        }
        public override bool OnWaitFire(FightWeaponScript wpon)
        {
            // state is the value saved by the last onReload, not the live animator state.
            if (state == FightAnimtor.State.RELOAD)
            {
                wpon.reloading = false;
            }
            return base.OnWaitFire(wpon);
        }

        public override bool OnFireReady(FireRay fireRay, FightWeaponScript wpon)
        {
            return base.OnFireReady(fireRay, wpon);
        }
        public override void OnFire(Collider[] collider, object[] data)
        {
            base.OnFire(collider, data);
            WponDataRefresh(fwm.curWpon.curWpon);
        }

        public override void onReload(FightWeaponScript script)
        {
            state = script.anim.state;
            FightAnimtor anim = script.anim;
            FightRunData curWpon = script.curWpon;
            if (Check(script))
            {
                script.anim.Reloading(script.reloadTime, true);
                fwm.controller.rpc.RPC_UpperAnim(NewAnimBlend.EUpperState.Reload, 0);
            }
            else if (state == FightAnimtor.State.RELOAD)
            {
                script.PlayReloadAnim(FightAnimtor.State.RELOAD_OUT);
                fwm.controller.rpc.RPC_UpperAnim(NewAnimBlend.EUpperState.Reload, 0);
            }

        }

        public override bool onReloadLoop(FightWeaponScript script)
        {
            if (script.anim.state == FightAnimtor.State.RELOAD_IN)
            {
            }
            else if (script.anim.state == FightAnimtor.State.RELOAD)
            {
                ShotGunReload(script);
            }
            onReload(script);
            return Check(script);
        }

        private bool Check(FightWeaponScript script)
        {
            FightRunData curWpon = script.curWpon;
            int perCartridge = curWpon.leaveCartridge.value;
            int perClip = curWpon.perClip.value;
            int cartridge = curWpon.cartridge.value;
            // No reload is needed when the clip is full or the reserve is empty.
            if (cartridge == perClip || perCartridge == 0)
            {
                return false;
            }
            return true;
        }

        public bool ShotGunReload(FightWeaponScript script)
        {
            FightRunData curWpon = script.curWpon;
            int perCartridge = curWpon.leaveCartridge.value;
            int perClip = curWpon.perClip.value;
            int cartridge = curWpon.cartridge.value;
            // Moves one shell per call. For example, a clip of 5 out of 8 with reserve 3 becomes 6
            // with reserve 2; with reserve 0 it returns false.
            int changeValue = 1;
            changeValue = changeValue > perCartridge ? perCartridge : changeValue;

            if (cartridge == perClip || perCartridge == 0)
            {
                return false;
            }

            if (fwm != null && fwm.curWpon != null)
            {
                curWpon.cartridge = cartridge + changeValue;
                curWpon.leaveCartridge = curWpon.leaveCartridge - changeValue;
                WponDataRefresh(fwm.curWpon.curWpon);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Rounds were already moved shell by shell, so finishing only plays the bolt sound.
        /// </summary>
        public override void onReloadFinish(FightWeaponScript script)
        {
            script.anim.PlaySound("xm1014_boltpullafter");
        }
    }
}
