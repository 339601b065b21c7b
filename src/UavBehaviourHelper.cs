/*
 * Lazily created singleton that builds UAV skill behaviours from skill config and keeps each one
 * it creates in a single list that Update drives. Three factories map behaviorType to a concrete
 * class. CreateAttackBehavior handles six types and passes callback and trigger info.
 * CreateBehaviourByThird handles five types through the three-argument Init. CreaterTrigger
 * handles two types and looks up config by id and a trigger-selected target. A behaviour leaves
 * the list when a StopBehaviour broadcast carries its id. GetUavHurt picks PvP or normal damage by
 * room mode.
 */
using System.Collections.Generic;
using UnityEngine;

using Combat.Enum;
using Combat.Controller;

public class UavBehaviourHelper {

    #region variable
    private static UavBehaviourHelper _instance;
    /// <summary>
    /// All behaviours created by any factory, in creation order.
    /// </summary>
    private List<UavSkillBehaviour> _list;
    #endregion

    #region Constructors
    public UavBehaviourHelper() {
        _list = new List<UavSkillBehaviour>();
        // The listener is registered once per instance. Clear releases it without resetting
        // _instance, so Instance then returns the same object with no listener.
        Broadcast.BroadcastMsg.Instance.AddListener<long>(BehaviourEvent.StopBehaviour.ToString(), StopBehaviour);
    }
    #endregion

    #region PublicFunction
    public static UavBehaviourHelper Instance {
        get {
            // Created on first access; there is no other construction path for the shared
            // instance.
            if (_instance == null) {
                _instance = new UavBehaviourHelper();
            }
            return _instance;
        }
    }

    public void Update() {
        // Null entries are skipped, and behaviours are updated in creation order.
        for (int i = 0; i < _list.Count; i++) {
            UavSkillBehaviour cell = _list[i];
            if (cell != null)
                cell.UpdateBehaviour();
        }
    }

    public void RemoveListener() {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<long>(BehaviourEvent.StopBehaviour.ToString(), StopBehaviour);
    }

    public void Clear() {
        // Drops the tracked behaviours without stopping them, then unregisters the stop listener.
        _list.Clear();
        RemoveListener();
    }

    /// <summary>
    /// A null skillData or an unmapped behaviorType returns null and nothing is tracked.
    /// </summary>
    public UavSkillBehaviour CreateAttackBehavior(IBaseGameController player, object target, Uavskilldata skillData, Callback callBack, int triggerManId = 0, bool isTrigger = false) {
        UavSkillBehaviour behaviour = null;
        if (skillData != null) {
            if (skillData.behaviorType == (int)AttackBehaviorType.FlickEasy) {
                behaviour = new UavEasyBehavior();
            }
            else if (skillData.behaviorType == (int)AttackBehaviorType.FixedEasy) {
                behaviour = new UavFixedBehaviour();
            }
            else if (skillData.behaviorType == (int)AttackBehaviorType.FlickEasyLast) {
                behaviour = new UavEasyLastBehaviour();
            }
            else if (skillData.behaviorType == (int)AttackBehaviorType.FixedEasyDir) {
                behaviour = new UavFixedDirBehaviour();
            }
            else if (skillData.behaviorType == (int)AttackBehaviorType.LinkEasy) {
                behaviour = new UavLinkBehaviour();
            }
            else if (skillData.behaviorType == (int)AttackBehaviorType.KickLeg) {
                behaviour = new UavKickLegBehaviour();
            }
        }
        if (behaviour != null) {
            // Init runs before AttackBehaviorType is assigned, so subclasses that act inside Init,
            // such as UavEasyBehavior calling Trigger, do so before the type is set.
            behaviour.Init(player, target, skillData, callBack, triggerManId, isTrigger);
            behaviour.AttackBehaviorType = (AttackBehaviorType)skillData.behaviorType;
            _list.Add(behaviour);
        }
        return behaviour;
    }
    /// <summary>
    /// 第三人称行为
    /// </summary>
    /// <param name="atkChar"></param>
    /// <param name="target"></param>
    /// <param name="skillData"></param>
    /// <returns></returns>
    public UavSkillBehaviour CreateBehaviourByThird(IBaseGameController atkChar, object target, Uavskilldata skillData) {
        // Same mapping as CreateAttackBehavior without KickLeg, and no callback is passed to Init.
        UavSkillBehaviour behaviour = null;
        if (skillData != null) {
            if (skillData.behaviorType == (int)AttackBehaviorType.FlickEasy) {
                behaviour = new UavEasyBehavior();
            }
            else if (skillData.behaviorType == (int)AttackBehaviorType.FixedEasy) {
                behaviour = new UavFixedBehaviour();
            }
            else if (skillData.behaviorType == (int)AttackBehaviorType.FlickEasyLast) {
                behaviour = new UavEasyLastBehaviour();
            }
            else if (skillData.behaviorType == (int)AttackBehaviorType.FixedEasyDir) {
                behaviour = new UavFixedDirBehaviour();
            }
            else if (skillData.behaviorType == (int)AttackBehaviorType.LinkEasy) {
                behaviour = new UavLinkBehaviour();
            }
        }
        if (behaviour != null) {
            behaviour.Init(atkChar, target, skillData);
            behaviour.AttackBehaviorType = (AttackBehaviorType)skillData.behaviorType;
            _list.Add(behaviour);
        }
        return behaviour;
    }
    #endregion

    #region PrivateFunction

    /// <summary>
    /// 被动战斗 
    /// </summary>
    /// <param name="atk"></param>
    /// <param name="skillId"></param>
    /// <param name="triggerManId"></param>
    /// <returns></returns>
    public UavSkillBehaviour CreaterTrigger(IBaseGameController atk, int skillId, int triggerManId) {
        UavSkillBehaviour behaviour = null;
        // Config is looked up by id in UavSkillToXData, and only FlickEasy and FixedEasy are
        // built.
        Uavskilldata skillData = XmlsManager.Inst.UavSkillToXData.GetDataByID(skillId);
        if (skillData != null) {
            if (skillData.behaviorType == (int)AttackBehaviorType.FlickEasy) {
                behaviour = new UavEasyBehavior();
            }
            else if (skillData.behaviorType == (int)AttackBehaviorType.FixedEasy) {
                behaviour = new UavFixedBehaviour();
            }
        }
        if (behaviour != null) {
            // If no target is found, no behaviour is created and null is returned.
            BasicController target = UavManager.Instance.SelectTargetByTrigger(atk, triggerManId, (SelectTargetType)skillData.selectTargetType);
            if (target == null) {
                return null;
            }
            // Triggered behaviours get the selected target's id, no callback and isTrigger true.
            behaviour.Init(atk, (target.ID), skillData, null, triggerManId, true);
            behaviour.AttackBehaviorType = (AttackBehaviorType)skillData.behaviorType;
            _list.Add(behaviour);
        }
        return behaviour;
    }

    /// <summary>
    /// 停止行为
    /// </summary>
    /// <param name="id"></param>
    private void StopBehaviour(long id) {
        // Entries are matched by behaviour ID and removed by index.
        for (int i = 0; i < _list.Count; i++) {
            if (_list[i].ID == id) {
                _list.RemoveAt(i);
            }
        }
    }

    public int GetUavHurt(Combat.UAV.UavFightData data) {
        // The "Pvpuav" room mode uses the PvP damage value; every other mode uses Hurt.
        if (PhotonTool.lastRoomData.gameMode == "Pvpuav") {
            return data.PvpHurt;
        }
        return data.Hurt;
    }
    #endregion
}
