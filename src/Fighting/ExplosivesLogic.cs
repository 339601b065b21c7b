/*
 * Throw logic for an explosive. OnFireReady plays a voice line and the throw animation, then sets
 * pause, which keeps OnWaitFire returning true so no second throw starts. OnFireLoop spawns and
 * launches the projectile and spends one round. An Update hooked into fwm.onUpdate clears pause
 * and unhooks itself once the accumulated time passes the weapon's reloadTime.
 */
using UnityEngine;

namespace Fighting
{
    public class ExplosivesLogic : BaseGunLogic
    {
        private FightRunData curWpon { get { return fwm.curWpon.curWpon; } }
        private float time;
        public bool openhit = false;
        public bool pause = false;
        private RaycastHit hit;

        public ExplosivesLogic(FightWeaponManager fwm)
        {
            this.fwm = fwm;
        }

        public override void onReload(FightWeaponScript script)
        {

        }
        public override void onReloadFinish(FightWeaponScript script)
        {

        }
        /// <summary>
        /// Waits while reloading or empty; otherwise the pause flag alone decides. After one throw,
        /// further fire stays blocked until Update or OnFireLoop clears pause.
        /// </summary>
        public override bool OnWaitFire(FightWeaponScript wpon)
        {
            if (!wpon.reloading)
            {
                if (curWpon.cartridge == 0)
                {
                    return true;
                }
                return pause;
            }
            return true;
        }

        public override bool OnFireReady(FireRay fireRay, FightWeaponScript wpon)
        {
            Skin skinData = XmlsManager.Inst.skin.GetSkinDataById(GameProData.Inst().player.me.modelId);
            string press_handgrenades = "fire_in_the_hole";
            // Skin gender 1 keeps the default voice line, and any other value picks the female
            // line.
            if (skinData.gender == 1)
            {
                press_handgrenades = "fire_in_the_hole";
            }
            else
            {
                press_handgrenades = "woman_fire_in_the_hole";
            }
            NewRoom.RoomManager.Inst.audiolst.PlayUISound(press_handgrenades);

            fwm.controller.rpc.RPC_UpperAnim(NewAnimBlend.EUpperState.Fire, 0);
            wpon.anim.Fire();
            fwm.onUpdate = Update;
            pause = true;
            return true;
        }

        public override void OnFire(Collider[] collider, object[] data)
        {
        }
        private void Update()
        {
            time += Time.deltaTime;
            // reloadTime is compared as it stands with the summed frame seconds. Reaching it
            // resets the counter, so the next throw starts from zero.
            if (time > (fwm.curWpon.reloadTime))
            {
                time = 0;
                pause = false;
                fwm.onUpdate = null;
            }
        }

        public override void OnFireLoop()
        {
            //扔一个炸弹
            Transform point = fwm.curWpon.fireParam.firePoint;
            FightRunData wonData = fwm.curWpon.curWpon;
            GameObject obj = FightSkinManager.InstantiateWpon(wonData.baseID);
            if (obj)
            {
                obj.transform.position = point.position;
                obj.transform.rotation = point.rotation;
                Projectile pro = obj.GetComponent<Projectile>();
                // The local projectile and the network message use the same initial velocity, 18
                // along the fire point's forward.
                pro.AddForce(new object[] { point.forward * 18f, wonData.baseID, true });
            }
            object[] dataFire = { wonData.baseID, point.forward * 18f, point.position, point.rotation, Pool.PrefabType.EXPLOSIVES, string.Empty, string.Empty };
            fwm.controller.rpc.RPC_Fire(dataFire);

            // A VIP bonus count is spent before real rounds. When rounds run out, pause is cleared
            // at once.
            if (wonData.vip.sclipbnumAdd > 0)
            {
                wonData.vip.sclipbnumAdd--;
            }
            else
            {
                wonData.cartridge--;
            }
            WponDataRefresh(wonData);
            if (wonData.cartridge <= 0)
            {
                pause = false;
            }
        }
        /// <summary>
        /// While paused with rounds left, the reload animation prepares the next throw. When not
        /// paused, the hand switches to another weapon and change_wpon is broadcast with that
        /// weapon's id.
        /// </summary>
        public override void OnFireFinish()
        {
            if (pause)
            {
                FightRunData curWpon = fwm.curWpon.curWpon;
                if (curWpon.cartridge > 0)
                {
                    fwm.curWpon.anim.Reloading(fwm.curWpon.reloadTime, fwm.curWpon.multyReload);
                }
            }
            else
            {
                FightSkada.useWeapon.ChangeHandToWeapon();
                EventNotify.Broadcastmsg(ClientEvents.change_wpon, FightSkada.useWeapon.curWponSID);
            }
        }

        /// <summary>
        /// Resets the timer and pause and unhooks Update before the base call, because the base
        /// sets fwm to null.
        /// </summary>
        public override void Clear()
        {
            time = 0;
            pause = false;
            fwm.onUpdate = null;
            base.Clear();
        }
    }
}
