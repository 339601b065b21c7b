/*
 * Strike logic. OnFireReady plays the fire animation and sound once and opens a hit window
 * (openhit). Update, hooked into fwm.onUpdate, probes for a target each frame until a hit lands or
 * reloadTime milliseconds pass. CheckEEnemy first probes from the camera, then from half a unit
 * below the look-at point, and routes a hit through OnFire so the base applies damage and effects.
 */
using UnityEngine;

namespace Fighting
{
    public class SecondaryLogic : BaseGunLogic
    {
        public bool openhit;
        private float time;
        private FightRunData curWpon { get { return fwm.curWpon.curWpon; } }
        private RaycastHit hit;

        public SecondaryLogic(FightWeaponManager fwm)
        {
            this.fwm = fwm;
            if (this.fwm.curWpon != null && this.fwm.curWpon.curWpon != null)
            {
                // The first strike is delayed by one reloadTime period after creation.
                nextFireTime = Time.time + this.fwm.curWpon.curWpon.reloadTime * 0.001f;
            }
        }

        public override void onReload(FightWeaponScript script)
        {

        }

        public override bool onReloadLoop(FightWeaponScript script)
        {
            return base.onReloadLoop(script);
        }
        public override void onReloadFinish(FightWeaponScript script)
        {

        }

        public override bool OnFireReady(FireRay fireRay, FightWeaponScript wpon)
        {

            // While a window is open, further calls only return true; they do not restart the
            // animation or the timer.
            if (!openhit)
            {
                time = 0;
                if (wpon.anim != null && wpon.anim.open)
                {
                    wpon.anim.Fire();
                }
                AudioClip clip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, wpon.curWpon.BaseData.fireSound) as AudioClip;
                if (clip != null)
                {
                    wpon.anim.audio.PlayOneShot(clip);
                }

                fwm.controller.rpc.RPC_UpperAnim(NewAnimBlend.EUpperState.Fire, 0);
                fwm.onUpdate = Update;
                openhit = true;
            }
            return true;
        }

        /// <summary>
        /// A call with a null collider array does nothing, while a real hit closes the window.
        /// </summary>
        public override void OnFire(Collider[] collider, object[] data)
        {
            if (collider != null)
            {
                base.OnFire(collider, data);
                openhit = false;
            }
        }
        public override bool OnWaitFire(FightWeaponScript wpon)
        {
            if (!wpon.reloading)
            {
                FightRunData curWpon = wpon.curWpon;
                // Cadence comes from reloadTime, not fspeed. If nextFireTime lags more than one
                // period behind, it is pulled to just before now so the strike is allowed at once.
                // The while loop runs at most once. Example: reloadTime 500 gives strikes 0.5 s
                // apart.
                float secondPerFire = curWpon.reloadTime * 0.001f;
                if (Time.time - secondPerFire > nextFireTime)
                {
                    nextFireTime = Time.time - Time.deltaTime;
                }
                while (nextFireTime < Time.time)
                {
                    nextFireTime = Time.time + secondPerFire;
                    return false;
                }
            }
            return true;
        }

        public override void Clear()
        {
            openhit = false;
            // Update stays assigned to onUpdate here and when a window closes, and it does nothing
            // while openhit is false.
            fwm.onUpdate = Update;
            base.Clear();
        }

        private void Update()
        {

            if (openhit)
            {
                time += Time.deltaTime;
                if (time > fwm.curWpon.curWpon.reloadTime * 0.001f)
                {
                    fwm.onUpdate = Update;
                    openhit = false;
                    return;
                }
                CheckEEnemy();
            }
        }

        private void CheckEEnemy()
        {
            BaseController c = fwm.controller;
            // Probe radius is a tenth of the weapon range; for example, range 20 gives 2.
            float radius = fwm.curWpon.curWpon.range * 0.1f;
            Vector3 point = Vector3.zero;
            bool isEE = false;
            if (BattleHandle.GetFireDestination(c.lookat.Camera, 0, radius, ref point, out hit, fwm.controller.atkLayer))
            {
                OnFire(new Collider[] { hit.collider }, new object[] { curWpon.baseID, new Vector3[] { hit.point }, fwm.curWpon.curWpon.BaseData.fireSound });
                // Adding 20 to time pushes it past the window whenever reloadTime is under 20000
                // ms, so the next Update closes the window after one hit.
                time += 20;
                isEE = true;
            }
            if (!isEE && BattleHandle.GetFireDestination(c.lookat.transform.position - Vector3.up*0.5f, radius, point, out hit, fwm.controller.atkLayer))
            {
                OnFire(new Collider[] { hit.collider }, new object[] { curWpon.baseID, new Vector3[] { hit.point }, fwm.curWpon.curWpon.BaseData.fireSound });
                time += 20;
                isEE = true;
            }
            if (isEE)
            {
                // A collider on layer 8 selects firewallSound and any other layer firemanSound.
                // The current sound is stopped first.
                string sound = hit.collider.gameObject.layer == 8 ? fwm.curWpon.curWpon.BaseData.firewallSound : fwm.curWpon.curWpon.BaseData.firemanSound;
                fwm.curWpon.anim.audio.Stop();
                AudioClip clip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, sound) as AudioClip;
                if(clip != null)
                {
                    fwm.curWpon.anim.audio.PlayOneShot(clip) ;
                }
            }
        }
    }
}
