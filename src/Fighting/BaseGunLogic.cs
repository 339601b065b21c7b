/*
 * Shared gun behaviour that a weapon driver calls in phases. OnWaitFire gates the fire cadence,
 * and OnFireReady casts one ray per pellet and hands the points to the weapon script. OnFire
 * applies hits, blood, tracers and the network fire message, while onReload and onReloadFinish
 * move rounds from reserve into the clip. Every phase reaches the game through fwm, the weapon
 * manager, which each subclass constructor sets and Clear sets to null, so fwm must be assigned
 * before any phase runs. Subclasses override single phases to change this hitscan flow.
 */
using System;
using UnityEngine;
using Interface;
using Interface.Fight;

namespace Fighting
{
    public abstract class BaseGunLogic : ObjDebug, IWaitForFire, IFire, IReload, IWeponLogic, IClear
    {
        protected int radius = 10;
        /// <summary>
        /// Time.time at or after which OnWaitFire lets the next shot go. It is also passed to the
        /// crosshair after each shot.
        /// </summary>
        protected float nextFireTime;
        /// <summary>
        /// Time when OnWaitFire last re-rolled dir.
        /// </summary>
        protected float nextDirTime;
        /// <summary>
        /// Sideways recoil sign, -1 or 1, that OnFireReady multiplies into the recoil curve.
        /// </summary>
        protected int dir;

        /// <summary>
        /// When true, the reload animation is told to load in several steps; ShotgunLogic sets it.
        /// </summary>
        protected bool _multyReload;

        private GameObject PenXueEffObj;

        public string team { get; set; }

        public float NextFireTime
        {
            get { return nextFireTime; }
        }

        public bool multyReload
        {
            get { return _multyReload; }
            set { _multyReload = value; }
        }

        public FightWeaponManager fwm { get; set; }

        /// <summary>
        /// Starts a reload only if one is not already running, the clip is below perClip and clip
        /// plus reserve is not zero. The upper-body reload state is also sent by RPC so other
        /// clients play it.
        /// </summary>
        public virtual void onReload(FightWeaponScript script)
        {
            FightAnimtor anim = script.anim;
            FightRunData curWpon = script.curWpon;
            if (!anim.reloading && curWpon.cartridge.value < curWpon.perClip.value && (curWpon.leaveCartridge.value + curWpon.cartridge.value) != 0)
            {
                anim.Reloading(script.reloadTime, _multyReload);
                fwm.controller.rpc.RPC_UpperAnim(NewAnimBlend.EUpperState.Reload, 0);
            }
        }

        public virtual bool onReloadLoop(FightWeaponScript script) { return false; }

        /// <summary>
        /// Moves as many rounds as the clip is missing, capped by the reserve. Example: perClip 30,
        /// cartridge 12 and leaveCartridge 10 give changeValue 18, capped to 10, so the clip
        /// becomes 22 and the reserve 0.
        /// </summary>
        public virtual void onReloadFinish(FightWeaponScript script)
        {
            FightRunData curWpon = script.curWpon;
            int perCartridge = curWpon.leaveCartridge.value;
            int perClip = curWpon.perClip.value;
            int cartridge = curWpon.cartridge.value;
            int changeValue = perClip - cartridge;
            changeValue = changeValue > perCartridge ? perCartridge : changeValue;
            // On the training map the clip is set straight to 999 and the reserve is left
            // unchanged. The gun_change broadcast then refreshes the display.
            if (Application.loadedLevelName == "Map training") //战场训练
            {
                curWpon.cartridge = 999;
                WponDataRefresh(curWpon);
            }
            else
            {
                curWpon.cartridge = cartridge + changeValue;
                curWpon.leaveCartridge = curWpon.leaveCartridge - changeValue;            
            }
        }

        /// <summary>
        /// Builds onceFireNumber aim points. collider[i] stays null for a ray that hits nothing,
        /// and OnFire relies on that to skip hit handling for that pellet.
        /// </summary>
        public virtual bool OnFireReady(FireRay fireRay, FightWeaponScript wpon)
        {
            if (wpon == null) return false;
            FightRunData wonData = wpon.curWpon;
            Collider[] collider = new Collider[wpon.curWpon.onceFireNumber];
            Vector3[] points = new Vector3[wpon.curWpon.onceFireNumber];
            for (int i = 0; i < points.Length; ++i)
            {
                Vector3 point = Vector3.zero;
                Vector3 pos = Vector3.zero;
                if (VRManager._VRAutoAim)
                {
                    //VR自动锁敌功能计算射击
                    pos = (fwm.controller as FightController).mReticle.GetReticlePos();
                }
                else
                {
                    //---Normal AutoAim
                    pos = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
                    // Spread is the crosshair width scaled by the weapon's distribution percent.
                    // For example, width 40 and distribution 50 give a jitter of up to ±20 pixels
                    // on each axis around the screen centre.
                    float tempWidth = fwm.corsshair.width * wonData.BaseData.distribution * 0.01f;
                    pos.x += UnityEngine.Random.Range(-tempWidth, tempWidth);
                    pos.y += UnityEngine.Random.Range(-tempWidth, tempWidth);
                    pos.z = 0.1f;
                }

                float dartleX = 0;
                // Only weapons with ballistic 1 get a sideways recoil curve, signed by dir. Every
                // other weapon gets a zero curve, which also overwrites a curve left by the
                // previous weapon.
                if (wonData.BaseData.ballistic == 1)
                {
                    dartleX = dir * fwm.corsshair.tabilityRatio * wonData.BaseData.shakeRange * 0.5f;
                }
                fwm.controller.lookat.recoil.dartlecurve = new Vector2(dartleX, 0);

                if (VRManager._Mode == EVRMode.Normal)
                {
                    // The ray reaches 150 beyond the weapon range. A miss places the point exactly
                    // at range along the ray, so the tracer still has an end.
                    if (fireRay.Raycast(pos, wonData.range + 150))
                    {
                        collider[i] = fireRay.hit.collider;
                        point = fireRay.hit.point;
                    }
                    else
                    {
                        point = fireRay.camera.transform.position + fireRay.ray.direction * wonData.range;
                    }
                }
                else
                {
                    // VR modes other than Normal cast with RaycastWorld instead; the miss fallback
                    // is the same.
                    if (fireRay.RaycastWorld(pos, wonData.range + 150))
                    {
                        collider[i] = fireRay.hit.collider;
                        point = fireRay.hit.point;
                    }
                    else
                    {
                        point = fireRay.camera.transform.position + fireRay.ray.direction * wonData.range;
                    }

                }

                points[i] = point;
            }
            fwm.controller.rpc.RPC_UpperAnim(NewAnimBlend.EUpperState.Fire, 0);
            // The weapon script gets the points and colliders together with whether this
            // controller is the local player's. The crosshair then widens according to the
            // weapon's fstability.
            wpon.Fire(points, collider, fwm.controller.isMine);
            fwm.corsshair.FightChangeTability(wpon.curWpon.fstability, nextFireTime);
            return true;
        }

        /// <summary>
        /// Expects data[1] to be the Vector3 points, data[2] the fire sound name and data[0] a
        /// value passed through to the network message. When colliderList is not null, it must be
        /// at least as long as the points array.
        /// </summary>
        public virtual void OnFire(Collider[] colliderList, object[] data)
        {
            Vector3[] points = (Vector3[])data[1];
            if (points == null) return;
            for (int i = 0; i < points.Length; ++i)
            {
                //如果瞄准到敌人
                if (colliderList != null && colliderList[i] != null)
                {
                    JointHitBox jointHitBox = colliderList[i].gameObject.GetComponent<JointHitBox>();
                    if (jointHitBox != null)
                    {
                        int ownerId = jointHitBox.damage.Ownerid;
                        if (ownerId != -1)
                        {
                            bool isMyRoom = false;
                            FightPlayerData otherPlayerData = FightPlayerDataManager.Inst.GetPlayer(ownerId);
                            if (otherPlayerData != null)
                            {
                                isMyRoom = PhotonTool.round.selfTeam == otherPlayerData.team;
                            }
                            // Blood is spawned only for a hit box whose owner is not on this
                            // player's team, or is missing from the player data, and is not dead.
                            if (!isMyRoom && FightPlayerDataManager.Inst.GetIsDead(ownerId) == false) //未死亡
                            {
                                PenXueEffObj = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "penxue_red_new",points[i], Quaternion.identity);
                                if (PenXueEffObj != null)
                                {
                                    PenXueEffObj.gameObject.SetActive(true);
                                    PenXueEffObj.transform.position = points[i];
                                    PenXueEffObj.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(-90, 90), 0);
                                }
                            }
                        }
                    }
                }
                string fireSound = (string)data[2];
                float distance = (fwm.controller.lookat.transform.position - points[i]).magnitude;
                if (colliderList != null && colliderList[i] != null)
                {
                    // Damage goes to BattleHandle.Hit with the distance from the look-at transform
                    // to the hit point, packed by toArray.
                    BattleHandle.Hit(colliderList[i], toArray(distance, points[i]));
                }

                //子弹轨迹
                if (fwm.curWpon.fireParam.firePoint != null)
                {
                    Vector3 position = fwm.curWpon.fireParam.firePoint.position;
                    Quaternion roatute = fwm.curWpon.fireParam.firePoint.rotation;
                    GameObject obj = Pool.Inst.Instantiatego(Pool.PrefabType.BULLET, "bullet1",position, roatute);
                    if(obj != null)
                    {
                        obj.transform.position = position;
                        obj.transform.rotation = roatute;
                        Bullet bullet = obj.GetComponent<Bullet>();
                        bullet.AddForce(new object[] { points[i], fireSound, true });
                    }
                   

                    object[] dataFire = { data[0], points[i], position, roatute, Pool.PrefabType.BULLET, "bullet1", fireSound, null };
                    if(NewRoom.RoomManager.Inst.audiolst != null)
                    {
                        NewRoom.RoomManager.Inst.audiolst.PlayUISoundHot(fireSound, 0.5f);
                    } 
                    
                    fwm.controller.rpc.RPC_Fire(dataFire);
                }
            }
        }

        public virtual void OnFireLoop() { }

        public virtual void OnFireFinish() { }

        /// <summary>
        /// Returns true to mean wait and false to mean fire now, and it waits while reloading or
        /// with an empty clip. Example: fspeed 100 gives 0.1 s between shots, so a held trigger
        /// fires at most about ten times a second.
        /// </summary>
        public virtual bool OnWaitFire(FightWeaponScript wpon)
        {
            if (!wpon.reloading)
            {
                FightRunData curWpon = wpon.curWpon;
                if (curWpon.cartridge == 0)
                {
                    return true;
                }
                float secondPerFire = curWpon.fspeed * 0.001f;
                // Every BaseData.time milliseconds the recoil side is re-rolled: about 30% of the
                // time it is -1, otherwise 1.
                if (Time.time - nextDirTime > curWpon.BaseData.time * 0.001f)
                {
                    dir = UnityEngine.Random.Range(0, 100) < 30 ? -1 : 1;
                    nextDirTime = Time.time;
                }

                if (Time.time < nextFireTime)
                {
                    return true;
                }
                else
                {
                    // The next allowed time is set only when a shot is allowed, so the cadence
                    // counts from real shots.
                    nextFireTime = Time.time + secondPerFire;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Afterwards fwm is null, so any phase that reads fwm fails until a manager is assigned
        /// again.
        /// </summary>
        public virtual void Clear()
        {
            if (fwm.curWpon != null)
            {
                fwm.curWpon.anim.anim.Stop();
            }
            fwm = null;
        }

        /// <summary>
        /// Team A and team B get different masks, each OR-ed with 256, while FightTeam.All uses a
        /// single fixed value.
        /// </summary>
        public virtual void SetFireRayMask(FireRay fireRay, FightTeam team)
        {
            if (team == FightTeam.All)
            {
                fireRay.mask = 524544;
            }
            else
            {
                fireRay.mask = 256 | (team == FightTeam.TeamA ? 262144 : 131072);
            }
        }

        /// <summary>
        /// Ignores its argument and only broadcasts gun_change so listeners reread the current
        /// ammo.
        /// </summary>
        protected void WponDataRefresh(FightRunData curWpon)
        {
            EventNotify.Broadcastmsg(ClientEvents.gun_change);
        }

        /// <summary>
        /// Packs the hit for BattleHandle.Hit in this order: damage, coeffRange, distance, baseID,
        /// hit x, y and z, then two zeros.
        /// </summary>
        private float[] toArray(float distance, Vector3 point)
        {
            FightRunData curWpon = fwm.curWpon.curWpon;
            return new float[] { curWpon.damage, curWpon.coeffRange, distance, curWpon.baseID, point.x, point.y,point.z, 0f, 0f };
        }
    }
}
