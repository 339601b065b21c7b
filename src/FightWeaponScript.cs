/*
 * Drives one weapon object: it holds that weapon's run data (curWpon), its first-person animator
 * (anim) and its muzzle flash, and passes fire and reload events to the delegates in callback.
 * Initialize must run before Fire, because it sets curWpon and points anim's loop and finish hooks
 * at the callback slots and at this class's private reload handlers. A local-player Fire plays an
 * animation, spends one round, calls onFire, reports recoil through onRecoil, shows the flash, and
 * asks for a reload once the clip reaches zero. Unity calls Update every frame to advance anim,
 * and OnEnable either resumes an empty weapon's reload or plays the take-in.
 */
using UnityEngine;
using System;
using Fighting;
using ExitGames.Client.Photon;

                /// <summary>
/// 武器管理脚本
/// 注:此脚本必须挂载在玩家的武器上面
/// </summary>
public class FightWeaponScript : MonoBehaviour , Interface.Fight.IWeaponScript , Interface.IInit
{
    /// <summary>
    /// Found among the children in Awake. Fire uses it when anim is null or not open, and
    /// FixingBombFire always uses it.
    /// </summary>
    private FightWponAnimation weaponAnimation;
    private float nextFireTime;

    #region bool 属性
    /// <summary>
    /// While true, Fire returns at once, so no animation, ammo change or callback happens.
    /// </summary>
    [HideInInspector]
    public bool locked;
    #endregion

    #region Enum Variable
    [Tooltip("武器攻击类型 <连射武器类,手雷和弹道类,点射类武器,刀子类")]
    public GunType gunType;         // 武器攻击类型 <连射武器类,手雷和弹道类,点射类武器,刀子类

    [Tooltip("武器攻击逻辑 <连射武器类刀子类")]
    public LogicType logicType;    // 武器攻击逻辑 <连射武器类刀子类

    #endregion

    #region 武器分类

    [Tooltip("武器分类 <NormalEnumClass.WeaponSoft")]
    public NormalEnumClass.WeaponSoft weaponSoft = NormalEnumClass.WeaponSoft.Main;
    #endregion

    #region 武器动画
    /// <summary>
    /// 武器动画,没有动画求定义为null
    /// </summary>
    [Tooltip("第一人称动画控制")]
    public FightAnimtor anim = new FightAnimtor();
    #endregion

    #region 武器开火参数
    [Tooltip("开火需要参数")]
    public FireParam fireParam;
    #endregion

    #region 开火特效
    /// <summary>
    /// 开火特效
    /// </summary>
    public MuzzleFlash muzzle;
    #endregion
    /// <summary>
    /// 是否要装填
    /// </summary>
    public bool multyReload; 

    /// <summary>
    /// 当前装填状态
    /// </summary>
    public bool reloading
    {
        // The reload flag lives in anim, so the animator and callers that read or write reloading
        // share one value.
        get { return anim.reloading; }
        set { anim.reloading = value; }
    }
    /// <summary>
    /// 当前武器弹夹装填时间
    /// </summary>
    public float reloadTime { get { return curWpon.reloadTime * 0.001f; } }




    /// <summary>
    /// FightWeaponManager fills these slots for the local player's weapon. Empty slots fall back to
    /// this class's defaults: WaitFire reports true, OnReloading does nothing, and OnReloadFinish
    /// refills the clip itself.
    /// </summary>
    public WponCallback callback = new WponCallback();


    public Callback<float, float, float> onRecoil;

    #region 当前武器
    /// <summary>
    /// Set by Initialize from data[0] and nulled by Clear. Fire, OnRecoil, OnReloadFinish and
    /// ToString read it without a null check, so they expect a prior Initialize.
    /// </summary>
    public FightRunData curWpon
    {
        get;
        set;
    }
    #endregion

    public FightWeaponScript() { }

    #region 初始化初始武器脚本参数
    /// <summary>
    /// 初始武器脚本参数
    /// </summary>
    public void Initialize(params object[] data)
    {
        anim.open = true;
        // These hooks copy the delegates that are in callback right now. The manager therefore
        // fills callback before it calls Initialize, or anim keeps stale or null handlers.
        anim.onFireLoop = callback.onFireLoop;
        anim.onFireFinish = callback.onFireAnimFinish;
        anim.onReloadLoop = OnReloadLoop;
        anim.onReloadFinish = OnReloadFinish;

        // data[0] must hold a FightRunData, or the cast throws InvalidCastException.
        curWpon = (FightRunData)data[0];
        Animation wpAni = this.animation;

        // Falls back to the Animation on the first child when this object has none; this needs at
        // least one child transform.
        if(wpAni == null)
        {
            wpAni = transform.GetChild(0).animation;
        }

        anim.Init(wpAni,audio,curWpon.BaseData);
        fireParam.Init(curWpon.baseID);

        // A pooled flash is created only when a fire point exists and no flash is assigned. It is
        // parented to the fire point with a zero local offset, so it follows the barrel.
        if (fireParam.firePoint && muzzle == null)
        {
            GameObject go = Pool.Inst.Instantiatego(Pool.PrefabType.MUZZLE, "muzzle1",
                fireParam.firePoint.position, fireParam.firePoint.rotation);
            go.transform.parent = fireParam.firePoint;
            go.transform.localPosition = Vector3.zero;
            muzzle = go.GetComponent<MuzzleFlash>();
        }
    }
    #endregion

    public void Clear()
    {
        curWpon = null; 
        anim.anim.Stop();
    }

    #region 开火前预处理
    public bool WaitFire()
    {
        // With no onWaitFire the result is true ("wait"). FightWeaponManager.FPS_Fire only goes on
        // when this is false, so a weapon without that callback never fires through it.
        bool wait = true;
        if (callback.onWaitFire != null)
        {
            wait = callback.onWaitFire(this);
        }
        return wait;
    }
    #endregion

    #region 开始开火
    /// <summary>
    /// 开始开火
    /// </summary>
    /// <param name="firetarget">射击目标点</param>
    /// <param name="collider">射击碰撞体</param>
    /// <param name="isMine">是否本地玩家</param>
    public void Fire(Vector3[] firetarget,Collider[] collider, bool isMine)
    {
        if (locked) return;
        // Only the local player's call has any effect here; remote calls do nothing.
        if (isMine)
        {
            if (anim != null && anim.open)
            {
                anim.Fire();
            }
            else
            {
                weaponAnimation.Fire();
            }
            // Exactly one round is spent per call, whatever the weapon's fireNum.
            curWpon.cartridge--;
            if (callback.onFire != null)
            {
                callback.onFire.Invoke(collider, new object[] { curWpon.baseID, firetarget, 
                    curWpon.BaseData.fireSound, curWpon.BaseData.fireNum });
            }
            // Recoil uses callback.NextFireTime, which FPS_Fire copies from the logic before the
            // logic fires.
            OnRecoil(callback.NextFireTime);
            //ps 武器火光
            if (muzzle != null)
            {
                muzzle.Show(fireParam.firePoint, 0);
            }
            // An exact zero test starts the reload only on the shot that empties the clip.
            if (curWpon.cartridge == 0)
            {
                OnReloading();
            }
        }
    }
    #endregion

    #region 装填弹药
    public void OnReloading()
    {
        if (callback.onReload != null)
        {
            callback.onReload(this);
            return;
        }
    }
    #endregion

    /// <summary>
    /// 播放装填动画
    /// </summary>
    /// <param name="state"></param>
    public void PlayReloadAnim(FightAnimtor.State state)
    {
        // Passes the scaled reloadTime and multyReload to the animator, so the clip length follows
        // the weapon's reload time.
        anim.PlayReloadAnim(reloadTime, multyReload, state);
    }

    /// <summary>
    /// 播放装填动画
    /// 策划规范:1.动画播放就进行下一阶段(非多子弹装填)的逻辑，2.动画播放中不能进行开枪!
    /// 此处动画读取完毕后将不再进行逻辑处理，需要逻辑提前执行就需要把动画时间缩短
    /// </summary>
    private bool OnReloadLoop()
    {
        // Returns false when no loop callback is bound.
        if (callback.onReloadLoop != null)
        {
            return callback.onReloadLoop(this);
        }
        return false;
    }

    /// <summary>
    /// 动画读取结束装填结束
    /// </summary>
    private void OnReloadFinish()
    {
        if (callback.onReloadFinish != null)
        {
            callback.onReloadFinish(this);
        }
        else
        {
             // Default refill takes the smaller of reserve and clip size and removes it from the
             // reserve. With perClip 30 and leaveCartridge 45 you get cartridge 30 and reserve 15.
             // With a reserve of 10 you get cartridge 10 and reserve 0. The old cartridge value is
             // overwritten, not added to.
             curWpon.cartridge = curWpon.leaveCartridge > curWpon.perClip ? curWpon.perClip : curWpon.leaveCartridge;
            curWpon.leaveCartridge -= curWpon.cartridge;
        }
    }

    /// <summary>
    /// 调节武器后坐力
    /// </summary>
    private void OnRecoil(float nextFireTime)
    {
        // Both recoil values go through GameStaticData.GetRecoilRotation before they reach the
        // listener.
        float frecoil = GameStaticData.GetRecoilRotation(curWpon.frecoil);
        float maxfrecoil = GameStaticData.GetRecoilRotation(curWpon.maxFrecoil);
        if(onRecoil != null)
            onRecoil(frecoil, maxfrecoil, nextFireTime);
    }
    
    public override string ToString()
    {
        return string.Format("[FightWeaponScript: curWeapon={0}]", curWpon.baseID);
    }

    #region Monoer

    void Awake()
    {
        // GetComponentInChildren also checks this object itself; if nothing is found,
        // weaponAnimation stays null.
        if (gameObject.GetComponentInChildren<FightWponAnimation>() != null)
        {
            weaponAnimation = gameObject.GetComponentInChildren<FightWponAnimation>();
        }
    }

    void Update()
    {
        anim.Update();
    }

    void OnEnable()
    {
        // An empty clip with reserve ammo resumes the reload. Any other case, including a first
        // enable before Initialize sets curWpon, plays the take-in.
        if (curWpon != null && curWpon.cartridge == 0 && curWpon.leaveCartridge > 0)
        {
            anim.Reloading(reloadTime, multyReload);
        }
        else
        {
            anim.takeIn();
        }
    }

    #endregion

    /// <summary>
    /// 炸弹器特殊开火
    /// </summary>
    public void FixingBombFire()
    {
        // Plays the random fire animation from weaponAnimation only; ammo, callbacks and recoil
        // are untouched.
        weaponAnimation.Fire();
    }
}
