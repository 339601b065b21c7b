/*
 * Drives one UAV projectile from its attacker's fire point toward a target, then applies damage
 * and buffs and plays the hit effect. Init must run before the first Update, since it sets the
 * cached transform, direction, skill data and enemy layer that Update reads. Each frame the
 * projectile moves and casts a short ray. On any hit, only the client that owns the attacker
 * resolves targets through SkillRange and HitTarget, while every client spawns the impact effect
 * and destroys the projectile in FxOver.
 */
using System.Collections.Generic;
using UnityEngine;

public class FxItem : MonoBehaviour
{
    protected Callback UpdateCallback;
    protected Callback HitCallback;
    protected GameObject _fx;                  //fx游戏对象
    protected bool _isInit;                    //是否已经初始化
    protected UavController _atkChar;          //攻击者
    protected Combat.Controller.BasicController _targetChar;       //攻击目标
    protected SkillRange _skillRange;          //技能范围
    protected Uavskilldata _skillData;         //技能数据
    protected List<Combat.Controller.BasicController> _targetList;             //技能作用中所包含的目标
    protected RaycastHit _hit;                 //子弹的射线信息
    protected Vector3 _dir;
    protected int _enemyLayer;                 //敌人所在层
    protected Transform _self;
    protected int _triggerManId;
    

    public void Init(UavController attacker, Combat.Controller.BasicController target, SkillRange skillRange, Uavskilldata skillData,int triggerManId)
    {
        _self = transform;
        _atkChar = attacker;
        _targetChar = target;
        _skillRange = skillRange;
        _skillData = skillData;
        _triggerManId = triggerManId;
        _self.position = attacker.anim.ModeManager.FirePoint.transform.position;
        // -1 means no layer was found for the target; Destroy takes effect at the end of the
        // frame, so the rest of Init still runs.
        _enemyLayer = FightTools.GetLayerByOwnerId(_targetChar.ID);
        if (_enemyLayer==-1)
        {
            Destroy(gameObject);
        }
        //如果处于混战模式
        if (PhotonTool.lastRoomData.gameMode == "Mpe")
        {
            // Default aim point, used when no pelvis joint is found below.
            Vector3 posD = _targetChar.transform.position + Vector3.up + new Vector3(Random.Range(-0.25f, 0.25f), Random.Range(-0.25f, 0.25f), Random.Range(-0.25f, 0.25f));
            _self.LookAt(posD);
            _dir = (posD - _atkChar.anim.ModeManager.FirePoint.transform.position).normalized;
            // The target's current model is requested by notification; only a third-person person
            // skin has joints to aim at.
            MonoBehaviour mono = _targetChar.notify.broadcastFun<MonoBehaviour>((ushort)NotifyID.ANIMATION_SELECT_MODEL);
            if(mono is Combat.SkinMgr.Model.CombatSkinPersonThird)
            {
                Combat.SkinMgr.Model.CombatSkinPersonThird tc=mono as Combat.SkinMgr.Model.CombatSkinPersonThird;
                for (int i = 0; i < tc.joints.Length; i++)
                {
                    // The first joint whose name contains "Pelvis" replaces the default aim point,
                    // using its collider position with the same ±0.25 jitter on each axis.
                    if (tc.joints[i] != null && tc.joints[i].name.Contains("Pelvis"))
                    {
                        Vector3 posC = tc.joints[i].col.transform.position + new Vector3(Random.Range(-0.25f, 0.25f), Random.Range(-0.25f, 0.25f), Random.Range(-0.25f, 0.25f));
                        _self.LookAt(posC);
                        _dir = (posC - _atkChar.anim.ModeManager.FirePoint.transform.position).normalized;
                        break;
                    }
                }                
            }
        }
        else
        {
            // Outside that mode, the aim point is the target's position one unit up, offset by up
            // to 0.25 on each axis.
            Vector3 pos =_targetChar.transform.position + Vector3.up + new Vector3(Random.Range(-0.25f, 0.25f), Random.Range(-0.25f, 0.25f), Random.Range(-0.25f, 0.25f));
            _self.LookAt(pos);
            _dir = (pos - _atkChar.anim.ModeManager.FirePoint.transform.position).normalized;
        }
    }

    void Start()
    {
        
    }

    void Update()
    {
        // Speed comes from attackBehaviorParam1 in units per second, scaled by frame time.
        _self.position += _dir * _skillData.attackBehaviorParam1 * Time.deltaTime;
        // The ray reaches 1 unit ahead; the mask is the enemy layer's bit OR bit 8 (256), since <<
        // binds tighter than |.
        if (Physics.Raycast(new Ray(_self.position, _dir), out _hit, 1f, 1 << _enemyLayer | 256))
        {
            
            // Only the client whose player ID equals the attacker's ID applies hits, so damage and
            // buff events are sent once.
            if (_skillRange != null&&_atkChar.BasicCtrl.ID==PhotonNetwork.player.ID)
            {
                _targetList = _skillRange.CalTargetChars(_hit.transform);
                if (_targetList != null && _targetList.Count > 0)
                {
                    HitTarget();
                }
            }
            
            // Runs on any hit, including hits on bit-8 geometry and hits that found no targets.
            FxOver();
        }
    }

    /// <summary>
    /// 击中目标
    /// </summary>
    public virtual void HitTarget()
    {
        // The first buff ID that resolves to data is used; later IDs are not looked up.
        Uavbuffdata buffData = null;
        //遍历添加的buff数组
        for (int i = 0; i < _skillData.buffid.Length && buffData == null; i++)
        {
            //获得uav子弹添加的buff
            buffData = XmlsManager.Inst.UavBuffDatas.GetDataByID(_skillData.buffid[i]);
        }
                //遍历所有目标
                foreach (Combat.Controller.BasicController cha in _targetList)
                {
                    Fighting.FightPlayerData fpd = Fighting.FightPlayerDataManager.Inst.GetPlayer(cha.ID);
                    // mask is a layer chosen by the target's team; the ray cast from the impact
                    // point must strike that layer first, so bit-8 geometry in between blocks the
                    // damage.
                    int mask=0;
                    if(fpd.team==FightTeam.TeamA)
                    {
                        mask=17;
                    }
                    else if(fpd.team==FightTeam.TeamB)
                    {
                        mask=18;
                    }
                    else
                    {
                        mask=19;
                    }
                    //如果uav的子弹伤害不等于0
                    if (_skillData.damageValue != 0)
                    {
                        //射线查看人物某个部位缺否有障碍物
                        RaycastHit rayHit;
                        //如果发生碰撞
                        if(Physics.Raycast(_hit.point,(cha.transform.position+Vector3.up-_hit.point).normalized,out rayHit,100,1<<mask|256))
                        {
                            //判断是否击中的目标是该敌人
                            if (rayHit.transform.gameObject.layer==mask)
                            {
                                //伤害参数数组
                                object[] paramArray = new object[3];
                                // Skill type 2 takes its damage from the attacker's UavData.hurt,
                                // with both type fields set to 2; other types use the skill's own
                                // damage type, value type and value.
                                if (_skillData.skillType == 2)
                                {
                                    paramArray[0] = 2;
                                    paramArray[1] = 2;
                                    paramArray[2] = _atkChar.UavData.hurt;
                                }
                                else
                                {
                                    paramArray[0] = _skillData.damageTypes;
                                    paramArray[1] = _skillData.damageValueType;
                                    paramArray[2] = _skillData.damageValue;
                                }
                                //调用插入伤害进入消息队列
                                _atkChar.BasicCtrl.notify.broadcast<RaycastHit, object[]>((ushort)NotifyID.DAMAGE_MSG, rayHit, paramArray);
                            }
                        }
                    }
                    //如果子弹buff附加不为空
                    if (buffData != null)
                    {
                        //将buff相关信息发送给服务器
                        object[] args = new object[2];
                        // Carries the whole buffid array and the target ID. Event 129 goes out
                        // once for each target.
                        args[0] = _skillData.buffid;
                        args[1] = cha.ID;
                        CustomEventManager.SendToServer(129, args);
                    }
                }
    }

    protected virtual void FxOver()
    {
        // The effect prefab is looked up by the skill's hit_effect name under Prefabs/effect.
        Object go = Resources.Load("Prefabs/effect/" + _skillData.hit_effect);
        if (go != null)
        {
            GameObject fx = Instantiate(go, _hit.point, Quaternion.identity) as GameObject;
            //声音资源
            Object au = Resources.Load("Audios/uavAudio/" + _skillData.soundhit);
            if (fx != null)
            {
                fx.SetActive(true);
                // Random yaw from -90 to 89, since integer Random.Range excludes its upper bound.
                fx.transform.rotation = Quaternion.Euler(0, Random.Range(-90, 90), 0);
                //如果音效不为空
                if (au != null)
                {
                    AudioSource auSource = fx.AddComponent<AudioSource>();
                    auSource.clip = au as AudioClip;
                    // Volume follows the player's sound setting.
                    auSource.volume = SystemSetStaticData.PlayerSetSound;
                    auSource.Play();
                }
            }
            // The effect is removed 3 seconds after it spawns.
            Destroy(fx, 3f);
        }
        // The projectile is destroyed whether or not an effect was found.
        Destroy(gameObject);
    }
}
