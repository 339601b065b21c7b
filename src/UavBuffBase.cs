/*
 * Base class for a timed buff shown on a target controller or at a world position. Init copies the
 * configuration, converting milliseconds to seconds, binds the target (taking over an existing
 * buff of the same type on that target) and starts the timer. UpdateBehaviour then fires Trigger
 * at each interval and calls Finish once the duration has passed; Finish marks the buff over and
 * removes its effect objects. Subclasses override FxInit, FxOver, SetContainer or Finish to change
 * the visuals within this flow.
 */
using UnityEngine;

using Combat;
using Combat.Controller;

/// <summary>
/// 无人机buff表现基类
/// </summary>
public class UavBuffBase :UavBehaviourBase
{

    protected float _time;
    protected float _interval;

    public Uavbuffdata BuffData;
    protected BuffType _type;
    protected int _id;
    protected float _duration;
    protected int _skillId;

    public GameObject[] BuffFxs;
    public BasicController Container;
    protected float _triggerTime;
    protected float _finishTime;
    protected Vector3 _pos;
    protected bool _isMonster;
    public BuffType Type { get { return _type; } }
    public int ServerId { get { return _id; } }
    public bool IsOver { get { return _isOver; } }

    public virtual void Init(int id, Uavbuffdata buff, object obj, bool isMonster = false)
    {
        _id = id;
        BuffData = buff;
        _type = (BuffType)BuffData.type;
        // Config times are in milliseconds: a duration of 3000 becomes 3 seconds, and a negative
        // duration means there is no timed end.
        _duration = BuffData.duration * 0.001f;
        _interval = BuffData.triggerInterval * 0.001f;
        _hasInit = true;
        _isMonster = isMonster;
        BuffFxs = new GameObject[BuffData.buffFx.Length];
        // obj selects the binding: an int is a target controller id and a Vector3 is a world
        // position for the effects; any other value binds nothing.
        if (obj is int)
        {
            int targetId = (int)obj;
            SetContainer(targetId);
        }
        else if(obj is Vector3)
        {
            _pos = (Vector3)obj;
            FxInit();
        }
        StartBehaviour();
    }

    protected virtual void SetContainer(int targetId)
    {
        // This lookup runs before Container is set. If a buff is found, it hands its effect
        // objects to this one and leaves the manager, so the effects carry on without being
        // spawned twice.
        UavBuffBase buff = ((Combat.Game.CombatModeAth)CombatManager.Inst.mode).BuffManager.GetBuffByType(targetId, (int)_type);
        Container = BasicController.Get(targetId);
        if (Container == null)
        {
            // Finish runs when the target is missing, and nothing further is set up.
            Finish();
            return;
        }
        if (buff != null)
        {
            BuffFxs = buff.BuffFxs;
            ((Combat.Game.CombatModeAth)CombatManager.Inst.mode).BuffManager.RemoveBuff(buff._id);
        }
        else
        {
            FxInit();
        }
    }

    /// <summary>
    /// buff执行开始
    /// </summary>
    public override void StartBehaviour()
    {
        _time = Time.time;
        // Both times are on the Time.time scale, and UpdateBehaviour advances _time by deltaTime
        // to keep following them.
        _finishTime = Time.time + _duration;
        Trigger();
    }

    public override void UpdateBehaviour()
    {
        if (!_hasInit || _isOver)
            return;
        _time += Time.deltaTime;
        if (_time >= _triggerTime)
        {
            Trigger();
        }
        // A duration of 0 ends on the first update; a negative duration never ends here.
        if (_time >= _finishTime && _duration >= 0)
        {
            Finish();
        }
    }
    /// <summary>
    /// 播放特效
    /// </summary>
    public override void FxInit()
    {
        _isOver = false;
        for (int i = 0; i < BuffData.buffFx.Length; i++)
        {
            Effectconfig fxData = XmlsManager.Inst.EffectConfigData.GetDataByID(BuffData.buffFx[i]);
            if (fxData == null) continue;
            // A buffTarget of 1 places the effect at _pos. Otherwise it attaches to the named
            // bone, or, when the bone name is empty or "0", to the container root lowered by 0.34
            // units. A missing config leaves its slot null.
            if (BuffData.buffTarget == 1)
            {
                BuffFxs[i] = EffectManagerForBattle._Instane.AddEffToPosDelay(fxData.effectname, _pos, Vector3.forward, false, 0);
            }
            else if (!string.IsNullOrEmpty(fxData.bonename) && fxData.bonename != "0")
            {
                GameObject bone = GTool.FindGobjInDescendant(Container.gameObject, fxData.bonename);
                BuffFxs[i] = EffectManagerForBattle._Instane.AddEffToGobjDelay(fxData.effectname, bone, GTool.Float2Vector3(fxData.offset), GTool.Float2Vector3(fxData.rotation), false, 0);
            }
            else
            {
                BuffFxs[i] = EffectManagerForBattle._Instane.AddEffToGobjDelay(fxData.effectname, Container.gameObject, GTool.Float2Vector3(fxData.offset) - Vector3.up * 0.34f, GTool.Float2Vector3(fxData.rotation), false, 0);
            }
        }
    }

    public override void FxOver()
    {
        if (BuffFxs == null)
            return;
        for (int i = 0; i < BuffFxs.Length; i++)
        {
            EffectManagerForBattle._Instane.RemoveEff(BuffFxs[i]);
        }
    }

    public override void Finish()
    {
        _isOver = true;
        FxOver();
    }

	public override void Trigger()
	{
		_triggerTime = Time.time + _interval;
	}
}
