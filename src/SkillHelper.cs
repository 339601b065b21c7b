/*
 * Builds skill target areas. The singleton helper creates a monomer or circle range. Its
 * constructor records the attacker, the target and the range values and, when an attacker is
 * given, fetches the candidate list from UavManager for the attacker's team and effect target
 * type. CalTargetChars then filters that list: the circle keeps every candidate within range of a
 * center point, and the monomer returns only the candidate that owns the hit transform's root.
 */
using UnityEngine;
using Combat.Controller;
using System.Collections.Generic;
using Fighting;

public class SkillHelper
{
    private static SkillHelper _instance;

    public SkillHelper()
    {
    }

    /// <summary>
    /// Created on first access and shared afterwards.
    /// </summary>
    public static SkillHelper Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SkillHelper();
            }
            return _instance;
        }
    }

    public SkillRange CreateSkillRange(SkillRangeType rangeType, float range, int rangeParam, int rangeBinding, IBaseGameController skillChar, BasicController targetChar,int effectTargetType)
    {
        // Any other range type yields null, so callers must check the result.
        SkillRange skillRange = null;
        if (rangeType == SkillRangeType.Monomer)
        {
            skillRange = new SkillRangeMonomer(range, rangeParam, rangeBinding, skillChar, targetChar,effectTargetType);
        }
        else if (rangeType == SkillRangeType.Circle)
        {
            skillRange = new SkillRangeCircle(range, rangeParam, rangeBinding, skillChar, targetChar,effectTargetType);
        }
        return skillRange;
    }
}

public class SkillRange
{
    protected IBaseGameController _attacker;
    protected BasicController _target;
    protected float _range;
    protected float _rangeParam;
    protected float _rangBinding;
    protected List<BasicController> _aiList;

    /// <summary>
    /// Optional values set by behaviors; the flags record whether a value was supplied at all.
    /// </summary>
    protected object _behaviorToValue;
    protected bool _haveBehaviorSetValue;

    protected object _behaviorToValue2;
    protected bool _haveBehaviorSetValue2;

    public SkillRange()
    {
    }

    public SkillRange(float range, int rangeParam, int rangeBinding, IBaseGameController skillChar, BasicController targetChar,int effectTargetType)
    {
        _attacker = skillChar;
        _target = targetChar;
        _range = range;
        _rangeParam = rangeParam;
        _rangBinding = rangeBinding;

        // With no attacker, the candidate list stays null.
        if (skillChar != null)
        {
            FightTeam atkTeam = skillChar.notify.broadcastFun<FightTeam>(ControllerEvent.GetTeam);
            _aiList = UavManager.Instance.GetEffectTarget(atkTeam, (EffectTargetType)effectTargetType);
        }
    }

    /// <summary>
    /// The base returns null; subclasses supply the selection.
    /// </summary>
    public virtual List<BasicController> CalTargetChars(Transform trans)
    {
        return null;
    }

    /// <summary>
    /// For circles this value is read as the Vector3 center point, replacing the transform's
    /// position.
    /// </summary>
    public virtual void SetBehaviorValue(object behaviorToValue)
    {
        _haveBehaviorSetValue = true;
        _behaviorToValue = behaviorToValue;
    }

    public virtual void SetBehaviorValue2(object behaviorToValue2)
    {
        _haveBehaviorSetValue2 = true;
        _behaviorToValue2 = behaviorToValue2;
    }
}

public class SkillRangeCircle : SkillRange
{
    public SkillRangeCircle(float range, int rangeParam, int rangeBinding, IBaseGameController skillChar, BasicController targetChar,int effectTargetType) :
        base(range, rangeParam, rangeBinding, skillChar, targetChar,effectTargetType)
    {
    }

    public override List<BasicController> CalTargetChars(Transform trans)
    {
        List<BasicController> charsList = new List<BasicController>();
        charsList = CheckTargetsInCircle(trans);
        return charsList;
    }

    // 根据矢量判断在半径范围內的目标添加进列表
    public List<BasicController> CheckTargetsInCircle(Transform trans)
    {
        List<BasicController> charsList = new List<BasicController>();
        Vector3 dirVec3 = Vector3.zero;
        // A behavior-supplied value replaces the transform position as the center; it must be a
        // boxed Vector3 or the cast throws.
        if (_haveBehaviorSetValue)
        {
            dirVec3 = (UnityEngine.Vector3)_behaviorToValue;
        }
        else
        {
            dirVec3 = trans.position;
        }
        for (int i = 0; i < _aiList.Count; i++)
        {
            // Entries whose self transform is gone are skipped before measuring.
            if (_aiList[i].self)
            {
                // With _range 5, a candidate 4.9 units from the center is added and one at 5.1 is
                // not; exactly 5 counts as inside.
                float distance = Vector3.Distance(_aiList[i].self.position, dirVec3);
                if (_aiList[i].self && distance <= _range)
                {
                    charsList.Add(_aiList[i]);
                }
            }
        }
        return charsList;
    }
}

public class SkillRangeMonomer : SkillRange
{
    public float _attackDis;
    public SkillRangeMonomer(float range, int rangeParam, int rangeBinding, IBaseGameController skillChar, BasicController targetChar,int effectTargetType) :
        base(range, rangeParam, rangeBinding, skillChar, targetChar, effectTargetType)
    {
    }

    public override List<BasicController> CalTargetChars(UnityEngine.Transform trans)
    {
        List<BasicController> charsList = new List<BasicController>();
        // The root's controller identifies which character was hit; the search stops at the first
        // match, so the result holds at most one entry.
        BasicController controller = trans.root.GetComponent<BasicController>();
        foreach (BasicController bc in _aiList)
        {
            if (bc != null)
            {
                if (bc == controller)
                {
                    charsList.Add(bc);
                    return charsList;
                }
            }
        }
        return charsList;
    }
}
