/*
 * Runs the combat loop for one guide bot. Update accumulates frame time on two timers. Every 0.3 s
 * FindEnemy fetches the guide scene's player bot and raycasts toward it. When the fire interval
 * has elapsed and no reload is pending, Update picks the next interval and calls Fire, which only
 * turns the bot toward the enemy. Reload raises the reloading flag and clears it by timer after
 * the weapon's reload time. CalculateDamageByLevel applies level-scaled damage to the enemy and
 * updates health, damage records and kill counts.
 */
using UnityEngine;
using static Combat.Data.CombatForm;
using Combat.Controller;
using Combat.SkinMgr.Model;
using Fighting;
using Combat;

public class GuideBOTFightController
{
    private BOTLevelBase _levelBase;
    private BOTWeaponController _wponCtrl;
    private BOTBase _enemy;
    private RaycastHit _hit;
    private BOTBase _bot;
    private float _lastHitedSoundTime;
    private float _checkFireTime;
    private float _checkFindTime;
    /// <summary>
    /// Starting interval only; it is replaced every time the fire check passes.
    /// </summary>
    private float _fireInterval = 0.6f;
    private bool _reloading;
    /// <summary>
    /// Layer 18 is the layer GuideAIBase.Init gives to TeamB bots. A TeamA bot targets it, and any
    /// other team targets 17.
    /// </summary>
    private int _enemyLayer;

    PlayerSound playerSound;

    public GuideBOTFightController(BOTBase bot)
    {
        _bot = bot;
        _wponCtrl = new BOTWeaponController(_bot.skin, bot);
        if (_bot.FightData.team == FightTeam.TeamA)
        {
            _enemyLayer = 18;
        }
        else
        {
            _enemyLayer = 17;
        }
    }

  

    public BOTBase Enemy
    {
        get { return _enemy; }
    }

    public BOTWeaponController WponCtrl
    {
        get { return _wponCtrl; }
    }

    public bool Reloading
    {
        get { return _reloading; }
        set { _reloading = value; }
    }

    public void Update()
    {
        _checkFindTime += Time.deltaTime;
        _checkFireTime += Time.deltaTime;
        // The enemy search runs at most once every 0.3 seconds, whatever the frame rate.
        if(_checkFindTime >= 0.3f)
        {
            _checkFindTime = 0f;
            FindEnemy();
        }
        // While reloading, the fire timer keeps growing, so the first check after the reload ends
        // passes at once.
        if(_checkFireTime >= _fireInterval && !_reloading)
        {
            _checkFireTime = 0f;
            // For ST_SR weapons the next interval is fspeed read as milliseconds, e.g. 1200 gives
            // 1.2 s. Other weapons wait a random 0.2 to 0.8 s.
            if (_wponCtrl.GunData.curForm.ui.subclass == (byte)WeaponSubType.ST_SR)
            {
                _fireInterval = (float)_wponCtrl.GunData.curForm.Primary.dyn.att.fspeed * 0.001f;
            }
            else
            {
                _fireInterval = Random.Range(0.2f, 0.8f);
            }
            Fire();
        }
    }

    public void Fire()
    {

        // The target's height is replaced by the bot's own, so the bot only turns around its
        // vertical axis.
        if (_enemy != null && !_bot.FightData.isDead)
        {
            Vector3 target = _enemy.transform.position;
            _bot.transform.LookAt(new Vector3(target.x, _bot.transform.position.y, target.z));
        }
        
    }

    
    public void Reload()
    {
        Reloading = true;
        _bot.notify.broadcast(Combat.EventID.BOT_RELOAD);
        // The timer takes milliseconds, so ReloadTime in seconds is scaled, e.g. 2.5 becomes 2500.
        TimerSystem.Inst.AddTimer((int)(_wponCtrl.ReloadTime * 1000), ()=> { Reloading = false; } );
    }

    private bool CalculateAccurateByLevel()
    {
        // The hit chance is 0.4 per level, e.g. 0.4 at level 1 and 0.8 at level 2. From level 3
        // the threshold is at least 1.2, so this always returns true.
        float threshold = _bot.Level * 0.4f;
        if (Random.Range(0f, 1f) <= threshold)
        {
            return true;
        }
        return false;
    }

    private void CalculateDamageByLevel()
    {
        // An enemy at zero or less health takes no further damage.
        if (_enemy.FightData.curHp <= 0)
        {
            return;
        }
        if (_enemy.showSpawnedLocking == null || !_enemy.showSpawnedLocking.activeSelf)
        {
            // Damage is weapon damage × level × 0.3, e.g. 40 × 2 × 0.3 = 24.
            float damage = _wponCtrl.GunData.curForm.Primary.dyn.att.damage * _bot.Level * 0.3f;
            // The main role's damage is reduced by armor through the ref argument and plays a
            // throttled hit sound. Other bots are told they were attacked and start avoiding.
            if (_enemy.FightData == BOTManager.Instance.MainRoleData)
            {
                FightPlayerDataManager.Inst.CalculateArmor(_enemy.FightData, ref damage, false, _enemy.FightData.wponID, false);
                FightTools.BeAttackShow(_bot.FightData.ownerID, BOTManager.Instance.MainRoleData.ownerID);
                PlayPlayerSound(EPlayerSoundType.Hited, BOTManager.Instance.MainRoleData.team);
            }
            else
            {
                _enemy.notify.broadcast(Combat.EventID.BOT_BEATTACK);
                _enemy.MoveCtrl.Avoid();
            }

            int preHp = _enemy.FightData.curHp;
            // The cast truncates, e.g. 24.9 damage removes 24 health.
            int curHp = preHp - (int)damage;

            int beforeHp = _enemy.FightData.curHp;


            PlayerDMG playerDmg = PlayerDMG.New();
            playerDmg.ownerID = _enemy.FightData.ownerID;
            playerDmg.ishead = false;
            playerDmg.team = _enemy.FightData.team;
            playerDmg.name = _enemy.FightData.playerName;
            playerDmg.dmg = (int)(damage);


            PlayerDMG player = PlayerDMG.New();
            player.ownerID = _bot.FightData.ownerID;
            player.team = _bot.FightData.team;
            player.name = _bot.FightData.playerName;
            player.wponID = _wponCtrl.GunData.baseID;


            // The kill flag is true only when this hit takes health from above zero to zero or
            // below.
            FightDMGMgr.Inst.UpdateRecord(player, playerDmg, beforeHp > 0 && curHp <= 0);

            PlayerDMG.Release(playerDmg);
            PlayerDMG.Release(player);

            // The main role's health is not written here. The new value travels in slot 0 of info
            // to the local player's controller, while other bots are updated through the data
            // manager.
            if (_enemy.FightData == BOTManager.Instance.MainRoleData)
            {
                object[] info = new object[]
                {
                    curHp,
                    0,
                    0,
                    0,
                    false,
                    _wponCtrl.WeaponId,
                    _bot.FightData.ownerID,
                    _enemy.FightData.ownerID,
                    0,
                };
                CombatTool.first.notify.broadcast(Combat.EventID.BT_HITED_DRAW, info);
            }
            else
            {
                FightPlayerDataManager.Inst.UpdateHp(_enemy.FightData.ownerID, curHp);
            }

            // This uses the same crossing test as the record above, so deaths and kills are
            // counted once per kill.
            if (beforeHp > 0 && curHp <= 0)
            {
                BOTManager.Instance.ShowKillEnemyPoint(_bot.FightData, _enemy.FightData, _wponCtrl.WeaponId, false);
                Broadcast.BroadcastMsg.Instance.Broadcast<int>(BOTMsg.BotDead.ToString(), _enemy.FightData.ownerID);
                _enemy.FightData.deaths++;
                _bot.FightData.killNum++;

                EventNotify.Broadcastmsg<int>(EventNotifyType.ExpAddUIACE, ((Combat.Game.CombatModeAth)Combat.CombatManager.Inst.mode).GetPlayerACERank());
            }
        }
    }

    private void FindEnemy()
    {
        if (!_bot.FightData.isDead)
        {
            CheckEnemy();
        }
    }

    private void CheckEnemy()
    {
        // Each check first takes the guide scene's player bot. A ray hit then replaces it with the
        // BOTBase on the hit object's root.
        _enemy = GuideManager.Inst.GuideScenceManager.GetBotPlayer();
        if (_enemy != null)
        {
            Vector3 dir = (_enemy.transform.position - _bot.transform.position).normalized;
            // The ray starts one unit above the bot and reaches 100 units. Its mask is the enemy
            // layer plus layer 8 (256 is 1 << 8). On a miss, _enemy keeps the scene's player bot.
            if (Physics.Raycast(_bot.transform.position + Vector3.up, dir, out _hit, 100f, 1 << _enemyLayer | 256))
            {
                Broadcast.BroadcastMsg.Instance.Broadcast<int>(BOTMsg.EnemySpotted.ToString(), _bot.FightData.ownerID);

                BOTBase enemy = _hit.transform.root.GetComponent<BOTBase>();
                _enemy = enemy;

                Broadcast.BroadcastMsg.Instance.Broadcast<int>(BOTMsg.EnemySpotted.ToString(), _bot.FightData.ownerID);
            }
        }
       
    }

    private void PlayPlayerSound(EPlayerSoundType type, FightTeam team)
    {
        
        // Character data is looked up from this bot's skin id and the given team.
        Character character = Combat.SkinMgr.combatSkinCharacter.GetPlayerCharacterData(_bot.skin.skinid, EInfType.HumanNormal, team);
        
        // The PlayerSound component is looked up once and cached.
        if(playerSound ==null)
        {
            playerSound = _bot.GetComponentInChildren<PlayerSound>();
        }

        switch(type)
        {
            case EPlayerSoundType.Hited:
                // Hit sounds play at most once per 0.5 s; a random clip is chosen from the
                // character's list.
                if(EnableHitedSound(0.5f))
                {
                    string[] sounds = character.hitSound;
                    int willPlay = Random.Range(0, sounds.Length);
                    playerSound.Play(sounds[willPlay]);
                    _lastHitedSoundTime = Time.time;
                }
                break;
            case EPlayerSoundType.Die:
                string[] sounds2 = character.hitSound;
                int willPlay2 = Random.Range(0, sounds2.Length);
                playerSound.Play(sounds2[willPlay2]);
                break;
        }
    }

    /// <summary>
    /// Returns true only when more than intertime seconds have passed since the last hit sound. The
    /// stored time starts at 0, so the first call passes once game time exceeds intertime.
    /// </summary>
    private bool EnableHitedSound(float intertime)
    {
        bool result = false;
        if (Time.time - _lastHitedSoundTime > intertime)
        {
            result = true;
        }
        return result;
    }
}
