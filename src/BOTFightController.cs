/*
 * Drives the combat of an offline bot. Every 0.3 s Update looks for the nearest living member of
 * the other team list within 100 units. A raycast must reach that enemy before the bot turns and
 * starts firing. Each shot plays its effects, and one shot in five applies level-scaled damage.
 * Damage to the main role goes out as a SkinMgrDamage array; damage to another bot updates its
 * records and health directly. Subclasses override the damage and enemy search.
 */
using Broadcast;
using Combat;
using Combat.Game;
using Fighting;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Combat.Controller;
using Combat.SkinMgr.Model;

public class BOTFightController
{
    protected BOTLevelBase _levelBase;
    protected BOTWeaponController _wponCtrl;
    protected BOTBase _enemy;
    protected RaycastHit _hit;
    protected BOTBase _bot;
    protected float _lastHitedSoundTime;
    protected float _checkFireTime;
    protected float _checkFindTime;
    protected bool _reloading;
    protected int _enemyLayer;
    protected PlayerSound playerSound;
    protected GameObject _muzzleGo;
    protected bool _startFire;
    /// <summary>
    /// The first shot waits 0.6 s; each shot then sets the next interval.
    /// </summary>
    protected float _fireInterval = 0.6f;
    /// <summary>
    /// TeamA bots look for targets on layer 18 and every other team on layer 17; the raycast in
    /// CheckEnemy also includes layer 8.
    /// </summary>
    public BOTFightController(BOTBase bot)
    {
        _bot = bot;
        _wponCtrl = new BOTWeaponController(_bot.skin, bot);
        if (_bot.FightData.team == FightTeam.TeamA){
            _enemyLayer = 18;
        }else{
            _enemyLayer = 17;
        }
    }

    public BOTBase Enemy { get { return _enemy; } }
    public BOTWeaponController WponCtrl { get { return _wponCtrl; } }
    public bool Reloading { get { return _reloading; } set { _reloading = value; } }

    /// <summary>
    /// Both timers grow by deltaTime. Firing needs a target found earlier, the interval elapsed and
    /// no reload in progress, and Fire itself also requires _enemy to be non-null.
    /// </summary>
    public virtual void Update()
    {
        _checkFindTime += Time.deltaTime;
        _checkFireTime += Time.deltaTime;
        if (_checkFindTime >= 0.3f)
        {
            _checkFindTime = 0;
            FindEnemy();
        }
        if (_startFire && _checkFireTime >= _fireInterval && !_reloading)
        {
            _checkFireTime = 0;
            // Subclass 2 uses the weapon's fspeed read as milliseconds, e.g. 100 gives a 0.1 s
            // interval. Other weapons wait a random 0.2 to 0.8 s. The interval is chosen before
            // this shot and applies to the next one.
            if (_wponCtrl.GunData.curForm.ui.subclass == 2)
            {
                _fireInterval = _wponCtrl.GunData.curForm.Primary.dyn.att.fspeed * 0.001f;
            }
            else
            {
                _fireInterval = UnityEngine.Random.Range(0.2f, 0.8f);
            }
            Fire();
        }
    }

    /// <summary>
    /// Each shot uses a round and shows the fire effect. It spawns a pooled bullet aimed 1.5 units
    /// above the enemy's position and plays the fire sound. Damage is applied only when the
    /// accuracy roll succeeds.
    /// </summary>
    public virtual void Fire()
    {
        if (_enemy!= null && !_bot.FightData.isDead)
        {
            Vector3 tarPos = _enemy.transform.position;
            _bot.notify.broadcast(ENotify.ChangeFireTrigger);//和射击动作相关
            _wponCtrl.DecreaseClip();
            _wponCtrl.ShowFireEffect();
            var wpon = _bot._thirdSkin.GetWpon(_bot._lastSkin.curWponM);
            if (wpon != null){
                var temp = wpon as CombatSkinWponThird;
                if (temp.firePoint != null){

                    GameObject go = Pool.Inst.Instantiatego(Pool.PrefabType.BULLET, "bullet1", temp.firePoint.position, Quaternion.identity);
                    BaseBullet component = go.GetComponent<BaseBullet>();
                    component.AddForce(new object[] {
                        tarPos + (Vector3.up * 1.5f),
                        _wponCtrl.GunData.curForm.Primary.perf.fireSound,
                        true
                    });

                    // The muzzle coroutine runs on the enemy's component, so it stops if that
                    // object is disabled or destroyed.
                    _enemy.StartCoroutine(waitFireEffect());
                    if (_muzzleGo != null)
                    {
                        _muzzleGo.transform.position = temp.firePoint.position;
                    }
                    _muzzleGo.transform.localEulerAngles = new Vector3(0, _bot.transform.localEulerAngles.y - 90, 0);
                }
            }
            // Volume is the player's sound setting times 0.6.
            _bot.Source.PlayOneShot(_bot.Source.clip, SystemSetStaticData.PlayerSetSound * 0.6f);//枪械开枪声音播放
            if (CalculateAccurateByLevel())
            {
                CalculateDamageByLevel();
            }
        }
    }
    /// <summary>
    /// Loads the muzzle prefab once and reuses it. Each call restarts its particles and stops them
    /// after 0.1 s.
    /// </summary>
    protected IEnumerator waitFireEffect()
    {
        if (_muzzleGo == null)
        {
            _muzzleGo = GameObject.Instantiate(Resources.Load("Prefabs/muzzle/muzzle_t")) as GameObject;
        }
        if (_muzzleGo != null)
        {
            ParticleSystem par = _muzzleGo.GetComponentInChildren<ParticleSystem>();
            par.Stop();
            par.Play();
            yield return new WaitForSeconds(0.1f);
            par.Stop();
        }
    }
    /// <summary>
    /// ReloadTime is in seconds and is turned into milliseconds for the timer, e.g. 2.5 gives 2500.
    /// Update does not fire until the timer clears the flag.
    /// </summary>
    public void Reload()
    {
        Reloading = true;
        _bot.notify.broadcast(ENotify.ChangeReloadTrigger);//换弹动作
        TimerSystem.Inst.AddTimer((int)(_wponCtrl.ReloadTime * 1000), () =>
        {
            Reloading = false;
        });
    }
    /// <summary>
    /// 根据难度计算准确度
    /// </summary>
    protected bool CalculateAccurateByLevel()
    {
        float accurate = 0.2f;
        if (Random.Range(0, 1.0f) <= accurate)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 根据难度计算伤害
    /// </summary>
    protected virtual void CalculateDamageByLevel()
    {
        if (_enemy.FightData.curHp <= 0)
            return;
        if (_enemy.showSpawnedLocking == null || !_enemy.showSpawnedLocking.activeSelf)
        {
            float damage =  _wponCtrl.GunData.curForm.Primary.dyn.att.damage * _bot.Level * 0.3f;
            // Bots react with a hurt sound and avoidance before the god check, which only applies
            // to the main role.
            if ( _enemy.FightData != BOTManager.Instance.MainRoleData)
            {
                _enemy.notify.broadcast<object>(ENotify.PlayHurtSound, null);
                _enemy.MoveCtrl.Avoid();
            }
            int curHp = _enemy.FightData.curHp - (int)damage;
            int curHp2 = _enemy.FightData.curHp;
            if (_enemy.FightData == BOTManager.Instance.MainRoleData && _enemy.FightData.god)
            {
                return;
            }
            PlayerDMG dmg1 = PlayerDMG.New();
            dmg1.ownerID = _enemy.FightData.ownerID;
            dmg1.ishead = false;
            dmg1.team = _enemy.FightData.team;
            dmg1.name = _enemy.FightData.playerName;
            dmg1.dmg = (int)damage;
            PlayerDMG dmg2 = PlayerDMG.New();
            dmg2.ownerID = _bot.FightData.ownerID;
            dmg2.team = _bot.FightData.team;
            dmg2.name = _bot.FightData.playerName;
            dmg2.wponID = _wponCtrl.GunData.curForm.form.id;
            // For the main role, the array follows the slot layout the online damage handler
            // reads: 0 remaining health, 4 head, 5 weapon id, 6 attacker, 7 target. Other bots get
            // their record and health updated here.
            if (_enemy.FightData == BOTManager.Instance.MainRoleData)
            {
                object[] objs = new object[9];
                objs[0] = curHp;
                objs[1] = 0;
                objs[2] = 0;
                objs[3] = 0;
                objs[4] = false;
                objs[5] = _wponCtrl.GunData.curForm.form.id;
                objs[6] = _bot.FightData.ownerID;
                objs[7] = _enemy.FightData.ownerID;
                objs[8] = 0;
                CombatTool.first.notify.broadcast(ENotify.SkinMgrDamage, objs);
            }
            else
            {
                FightDMGMgr.Inst.UpdateRecord(dmg2, dmg1, curHp2 > 0 && curHp <= 0);
                FightPlayerDataManager.Inst.UpdateHp(_enemy.FightData.ownerID, curHp);
            }
            PlayerDMG.Release(dmg1);
            PlayerDMG.Release(dmg2);
            // Kill handling runs only when health crosses from above zero to zero or below. Deaths
            // are counted here only for bots.
            if (curHp2 > 0 && curHp <= 0)
            {
                BOTManager.Instance.ShowKillEnemyPoint(_bot.FightData, _enemy.FightData, _wponCtrl.WeaponId, false);
                BroadcastMsg.Instance.Broadcast(BOTMsg.BotDead.ToString(), _enemy.FightData.ownerID);
                if (_enemy.FightData != BOTManager.Instance.MainRoleData)
                    _enemy.FightData.deaths++;
                _bot.FightData.killNum++;
                EventNotify.Broadcastmsg(EventNotifyType.ExpAddUIACE, ((CombatModeAth)CombatManager.Inst.mode).GetPlayerACERank());
            }
        }

    }
    /// <summary>
    /// 寻找敌人
    /// </summary>
    protected virtual void FindEnemy()
    {
        // Dead bots do not search. TeamA searches TeamBList; every other team searches TeamAList.
        if (!_bot.FightData.isDead)
        {
            if(_bot.FightData.team == FightTeam.TeamA)
            {//A队 从B对查找
                CheckEnemy(BOTManager.Instance.TeamBList);
            }else{//B队 从A队查找
                CheckEnemy(BOTManager.Instance.TeamAList);
            }
        }
    }
    protected virtual void CheckEnemy(List<BOTBase> teamList)
    {
        // _enemy is cleared on every scan, so losing the target stops Fire from dealing damage
        // until a new one is found.
        _enemy = null;
        // Only candidates closer than 100 units count; the nearest living one that is not this bot
        // wins.
        float distance = 100;
        float checkDis = 0;
        BOTBase botth = null;
        if (teamList.Count > 0)
        {
            foreach (BOTBase item in teamList)
            {
                if (item != null && item != _bot && !item.FightData.isDead)
                {
                    checkDis = Vector3.Distance(item.transform.position, _bot.transform.position);
                    if (checkDis < distance)
                    {
                        distance = checkDis;
                        botth = item;
                    }
                }
            }
            if (botth != null)
            {
                Vector3 dir = (botth.transform.position - _bot.transform.position).normalized;
                // The ray starts one unit above the bot and checks up to 100 units against the
                // enemy layer and layer 8. If the first collider hit has no BOTBase or is on the
                // same team, no target is set.
                if (Physics.Raycast(_bot.transform.position + Vector3.up, dir, out _hit, 100, 1 << _enemyLayer | 1 << 8))
                {
                    BOTBase bot = _hit.transform.root.GetComponent<BOTBase>();
                    if (bot != null && bot.FightData.team != _bot.FightData.team)
                    {
                        _enemy = bot;
                        // Firing starts only after the rotation callback runs.
                        _bot.Rotate(_enemy.transform.position - _bot.transform.position, () =>
                        {
                            _startFire = true;
                        });
                        // Sent on every scan that confirms a target.
                        BroadcastMsg.Instance.Broadcast(BOTMsg.EnemySpotted.ToString(), _bot.FightData.ownerID);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns true when more than intertime seconds have passed since _lastHitedSoundTime; this
    /// class never sets that time.
    /// </summary>
    protected bool EnableHitedSound(float intertime)
    {
        bool b = false;
        if (Time.time - _lastHitedSoundTime > intertime)
        {
            b = true;
        }
        return b;
    }
}
