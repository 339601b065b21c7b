/*
 * Tracks the buffs on the fighter reached through CombatTool.firstFightCtrl and merges them into
 * one set of action permissions, which input handling queries through CheckAction. SetBuff and
 * RemoveBuff keep two lists in step: the raw buff records, and the limit options looked up from
 * configuration for the player control types that restrict actions. After each change,
 * UpdateLimitState rebuilds the merged permissions in _option from scratch, so the lists hold the
 * real state and _option only caches the result. Some buff types also pause or resume the
 * controller's movement and look managers directly. Clear empties both lists and resets
 * permissions and related combat data.
 */
using System.Collections.Generic;
using UnityEngine;
using Combat;
using Combat.Controller;
using Combat.Data;
using Combat.Other;

public class LimitManager
{
    /// <summary>
    /// Lazily created singleton reached through Instace; the constructor is public, so other
    /// instances can also be built.
    /// </summary>
    private static LimitManager _instace;

    /// <summary>
    /// Limit options of the active restricting buffs, merged into _option by UpdateLimitState.
    /// </summary>
    private List<Bufflimitoption> _list;
    /// <summary>
    /// Buff records accepted by SetBuff; duplicates are filtered by CheckContain, not by reference.
    /// </summary>
    private List<Uavbuffdata> _buffList;

    /// <summary>
    /// Merged permissions: 1 means the action is allowed, and any other value blocks it.
    /// </summary>
    private Bufflimitoption _option;

    public LimitManager()
    {
        _buffList = new List<Uavbuffdata>();
        _list = new List<Bufflimitoption>();
        _option = new Bufflimitoption();
        InitState();
    }

    public static LimitManager Instace
    {
        get
        {
            if (_instace == null)
            {
                _instace = new LimitManager();
            }
            return _instace;
        }
    }

    /// <summary>
    /// Sets every permission flag back to 1 (allowed); it is also the first step of each
    /// UpdateLimitState rebuild.
    /// </summary>
    public void InitState()
    {
        _option.fire = 1;
        _option.mirror = 1;
        _option.skill = 1;
        _option.squat = 1;
        _option.turn = 1;
        _option.moveing = 1;
        _option.reload = 1;
        _option.changegun = 1;
        _option.discard = 1;
    }

    /// <summary>
    /// Applies a new buff: pauses controllers for hard-control types, records the buff unless an
    /// equivalent one is already held, adds its limit option, then recomputes permissions.
    /// </summary>
    public void SetBuff(Uavbuffdata data)
    {
        Bufflimitoption option = null;

        switch ((BuffType)data.type)
        {
            //玩家
            case BuffType.Stun:
            case BuffType.Icebound:
            case BuffType.Sleep:
                // Stun, Icebound and Sleep freeze both movement and look; CantMove freezes
                // movement only; Paralysis relies on its limit option alone.
                CombatTool.firstFightCtrl.moveMgr.pause = true;
                CombatTool.firstFightCtrl.lookMgr.pause = true;
                // Only these player control types fetch a limit option; any other type, including
                // drone buffs, leaves option null and changes no permissions.
                option = XmlsManager.Inst.BuffLimitOptionData.GetDataByID(data.type);
                break;

            case BuffType.Paralysis:
                option = XmlsManager.Inst.BuffLimitOptionData.GetDataByID(data.type);
                break;

            case BuffType.CantMove:
                CombatTool.firstFightCtrl.moveMgr.pause = true;
                option = XmlsManager.Inst.BuffLimitOptionData.GetDataByID(data.type);
                break;

            //无人机
            default:
                break;
        }
        // An equivalent buff already held is not added again; CheckContain decides how
        // EffectSkillLimited entries are compared.
        if (data != null && !CheckContain(data))
        {
            _buffList.Add(data);
            // A newly accepted EffectSkillLimited buff is reported to the server, with its item
            // parameter id as the single argument.
            if (data.type == (int)BuffType.EffectSkillLimited)
            {
                object[] args = new object[1];
                args[0] = data.itemparameterid;
                CustomEventManager.SendToServer(133, args);
            }
        }
        // An option already in the list is not added a second time.
        if (option != null && !_list.Contains(option))
        {
            _list.Add(option);
        }
        UpdateLimitState();
    }

    /// <summary>
    /// Returns true when _buffList already holds a buff of the same type that counts as equivalent.
    /// For EffectSkillLimited entries, equivalence also needs matching item parameter types and
    /// CustomConfigure's approval. If the new buff's item parameter is not found, only the type is
    /// compared.
    /// </summary>
    public bool CheckContain(Uavbuffdata data)
    {
        bool parmMatch = true;
        Itemparameter param = VirtualData.Inst.itemp.GetDataByID(data.itemparameterid);

        for (int i = 0;i<_buffList.Count;i++)
        {
            Uavbuffdata buff = _buffList[i];
            // The parameter comparison runs only when the stored entry is EffectSkillLimited and
            // both parameters resolve.
            if(param != null && buff.type == (int)BuffType.EffectSkillLimited)
            {
                Itemparameter paramOld = VirtualData.Inst.itemp.GetDataByID(buff.itemparameterid);
                if (paramOld != null)
                {
                    parmMatch = param.type == paramOld.type && CustomConfigure(param, paramOld);
                }
            }
             
            //如果类型就包含了
            if (_buffList[i].type == data.type && parmMatch)
            {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// 检查效果参数替换后是否满足条件
    /// </summary>
    /// <param name="newParam"></param>
    /// <param name="oldItem"></param>
    /// <returns></returns>
    bool CustomConfigure(Itemparameter newParam, Itemparameter oldItem)
    {
        // Only Automaton_MoveZ_Speed has a rule. A stronger new value returns false, so the buff
        // is not treated as already held and gets added. Example: old num 5 and new num 8 give
        // false; new num 3 gives true, and the new buff is dropped as a duplicate. Every other
        // type returns true.
        bool isReplace = true;
        switch(newParam.type)
        {
            default:
                break;
            case 1011:
                break;
            //对无人机z轴移动 威力 比较大小
            case (int)UavCalcType.Automaton_MoveZ_Speed:
                if(newParam.num > oldItem.num)
                    isReplace = false;
                break;
        }
        return isReplace;
    }

    /// <summary>
    /// Undoes SetBuff for one buff: resumes the controllers its type paused, drops the record and
    /// its BufferTotalAddition property, removes its limit option, and recomputes permissions.
    /// </summary>
    public void RemoveBuff(Uavbuffdata data)
    {
        Bufflimitoption option = null;
        switch ((BuffType)data.type)
        {
            //玩家
            case BuffType.Stun:
            case BuffType.Icebound:
            case BuffType.Sleep:
                CombatTool.firstFightCtrl.moveMgr.pause = false;
                CombatTool.firstFightCtrl.lookMgr.pause = false;
                option = XmlsManager.Inst.BuffLimitOptionData.GetDataByID(data.type);
                break;

            case BuffType.Paralysis:
                option = XmlsManager.Inst.BuffLimitOptionData.GetDataByID(data.type);
                break;

            case BuffType.CantMove:
                CombatTool.firstFightCtrl.moveMgr.pause = false;
                option = XmlsManager.Inst.BuffLimitOptionData.GetDataByID(data.type);
                break;

            //无人机
            default:
                break;
        }

        if (data != null)
        {
            _buffList.Remove(data);
            Itemparameter item = VirtualData.Inst.itemp.GetDataByID(data.itemparameterid);
            // The addition is keyed by item parameter id and is removed whether or not the record
            // was found in _buffList.
            BufferTotalAddition.Instance.RemoveProperty(data.itemparameterid);
            // Removing an EffectSkillLimited buff makes every cached FightRunData recompute its
            // values, unless the buff's parameter type is Uav_Hurt_Reduce.
            if(data.type == (int)BuffType.EffectSkillLimited && item.type != (int)UavCalcType.Uav_Hurt_Reduce)
            {
                foreach(FightRunData fdRunData in CombatTool.firstCache.tempDic.Values)
                {
                    fdRunData.RefreshData();
                }
            }
        }

        if (option != null)
        {
            _list.Remove(option);
        }

        UpdateLimitState();
    }

    /// <summary>
    /// Resets all limit state: permissions go back to allowed, movement stays paused unless the
    /// round is Playing, look is resumed, both lists and BufferTotalAddition are emptied, and every
    /// cached FightRunData is reset.
    /// </summary>
    public void Clear()
    {
        InitState();
        // The controller pause flags are only touched when CombatTool.first exists.
        if (CombatTool.first != null)
        {
            CombatTool.firstFightCtrl.moveMgr.pause = PhotonTool.roundState != RoundState.Playing;
            CombatTool.firstFightCtrl.lookMgr.pause = false;
        }
        _list.Clear();
        _buffList.Clear();
        BufferTotalAddition.Instance.Clear();
        foreach (FightRunData fdRunData in CombatTool.firstCache.tempDic.Values)
        {
            fdRunData.Reset();
        }
    }

    /// <summary>
    /// Maps an input event to its permission flag and returns true only when that flag is 1. Events
    /// not listed here always pass, and no event checks the skill flag. Example: with _option.squat
    /// at 0, both jumping and crouching are refused.
    /// </summary>
    public bool CheckAction(UIFightEvent eventEnum)
    {
        if (eventEnum == UIFightEvent.CTRL_Shooting ||
              eventEnum == UIFightEvent.CTRL_Fire2 ||
              eventEnum == UIFightEvent.CTRL_KickLeg ||
              eventEnum == UIFightEvent.CTRL_Show)
        {
            if (_option.fire == 1)
            {
                return true;
            }

            return false;
        }

        if (eventEnum == UIFightEvent.CTRL_Reload)
        {
            if (_option.reload == 1)
            {
                return true;
            }

            return false;
        }

        if (eventEnum == UIFightEvent.CTRL_Jumping ||
              eventEnum == UIFightEvent.CTRL_Crouching)
        {
            if (_option.squat == 1)
            {
                return true;
            }

            return false;
        }

        if (eventEnum == UIFightEvent.CTRL_GunSightForce)
        {
            if (_option.mirror == 1)
            {
                return true;
            }

            return false;
        }

        if (eventEnum == UIFightEvent.CTRL_Pick ||
              eventEnum == UIFightEvent.CTRL_Throw)
        {
            if (_option.discard == 1)
            {
                return true;
            }

            return false;
        }

        if (eventEnum == UIFightEvent.CTRL_PreWpon ||
               eventEnum == UIFightEvent.CTRL_NextWpon ||
               eventEnum == UIFightEvent.CTRL_CurWpon ||
               eventEnum == UIFightEvent.CTRL_HandWponToThrow ||
               eventEnum == UIFightEvent.CTRL_Quick)
        {
            if (_option.changegun == 1)
            {
                return true;
            }

            return false;
        }

        if (eventEnum == UIFightEvent.CTRL_Moving)
        {
            if (_option.moveing == 1)
            {
                return true;
            }

            return false;
        }

        if (eventEnum == UIFightEvent.CTRL_TurnLook)
        {
            if (_option.turn == 1)
            {
                return true;
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// Rebuilds _option from _list. Each flag starts at 1 and takes the value of the first option,
    /// in list order, whose value is not 1; after that, later options cannot change it. Example:
    /// options with fire 0 then fire 1 leave fire at 0, so one blocking buff blocks the action
    /// until it is removed.
    /// </summary>
    void UpdateLimitState()
    {
        InitState();

        foreach (Bufflimitoption option in _list)
        {
            if (_option.fire == 1)
            {
                _option.fire = option.fire;
            }

            if (_option.mirror == 1)
            {
                _option.mirror = option.mirror;
            }

            if (_option.skill == 1)
            {
                _option.skill = option.skill;
            }

            if (_option.squat == 1)
            {
                _option.squat = option.squat;
            }

            if (_option.turn == 1)
            {
                _option.turn = option.turn;
            }

            if (_option.moveing == 1)
            {
                _option.moveing = option.moveing;
            }

            if (_option.reload == 1)
            {
                _option.reload = option.reload;
            }

            if (_option.changegun == 1)
            {
                _option.changegun = option.changegun;
            }

            if (_option.discard == 1)
            {
                _option.discard = option.discard;
            }
        }
    }
}
