/*
 * Keeps a process-wide list of UAV controllers and chooses targets for UAV skills. The lazily
 * created singleton holds the list, which Add updates by ID and Get searches linearly by transform
 * or ID. SelectTarget and SelectTargetByTrigger map a selection type to a team, then call
 * GetNearestByTeam or GetNearestByTrigger, or ask the attacker's notifier. The nearest-search
 * methods scan fight player data for the nearest living candidate under 100 units. Passive
 * searches also need the sight rule built on CheckNoCollider and RayCast. GetEffectTarget lists
 * living players for area effects.
 */
using System.Collections.Generic;
using Combat.Controller;
using UnityEngine;
using System;
using Combat;
using Combat.Enum;
using Combat.Other;
using Combat.SkinMgr.Model;
using Fighting;
using Combat.UAV;

//此类用来管理战场上的所有UAV
//存储所有UAV 添加 删除 修改UAV
public class UavManager
{     
    private static UavManager _instance;
    private List<UavController> _lst = new List<UavController>();
    private Dictionary<int, UavController> _dic = new Dictionary<int, UavController>();

    public static UavManager Instance
    {
        get
        {
            // Created on first access. Cleanup empties the lists but keeps the same instance.
            if (_instance == null)
            {
                _instance = new UavManager();
            }
            return _instance;
        }
    }
    public List<UavController> allPlayer
    {
        get { return _lst; }
    }

	// 根据位置找到对应的uav
    public UavController Get(Transform player)
    {
        if (player != null)
        {
            for (int i = 0; i < _lst.Count; i++)
            {
                // Matches by transform reference. A null argument returns null without scanning.
                if (_lst[i].Self == player)
                {
                    return _lst[i];
                }
            }
        }
        return null;
    }

	// 通过ID来选择对应的Uav
    public UavController Get(PhotonPlayer player)
    {
        return Get(player.ID);
    }
    /// <summary>
    /// Returns the first controller with that ID, or null when none matches.
    /// </summary>
    public UavController Get(int serverID)
    {
        for (int i = 0; i < _lst.Count; i++)
        {
            if (_lst[i].ID == serverID)
            {
                return _lst[i];
            }
        }
        return null;
    }


	//处理战场UAV
    public void Cleanup()
    {
        _lst.Clear();
        _dic.Clear();
    }

	//增加UAV 或者updata
    public void Add(UavController item)
    {
        // Makes one pass that removes null entries as it goes and replaces the entry with the same
        // ID in place. The item is appended only when no match exists. For example, [A(1), null,
        // B(2)] plus B'(2) becomes [A, B'].
        int c = _lst.Count;
        int i = 0;
        while (i < c)
        {
            if (_lst[i] == null)
            {
                _lst.RemoveAt(i);
                c--;
                continue;
            }
            if (_lst[i].ID == item.ID)
            {
                _lst[i] = item;
                return;
            }
            i++;
        }

        _lst.Add(item);
    }

	// 移除 Uav
    public void Remove(UavController item)
    {
        if (_lst.Contains(item))
        {
            _lst.Remove(item);
        }
    }
	
	//移除所有的Uav
    public void RemoveAll()
    {
        for (int i = 0, len = _lst.Count; i < len; i++)
        {
            // Each controller's sync is cleared before the list is emptied.
            _lst[i].sync.Clear();           
        }
        _lst.Clear();
    }

    //选择目标发生伤害
    public BasicController SelectTarget(IBaseGameController attacker, SelectTargetType selectType, FightTeam team,bool isActive = false)
    {
        BasicController bc = null;    
        if (attacker != null)
        {
            // Me and Caster both ask the attacker's notifier for id 11, and CustomId asks for id
            // 12. Enemy swaps TeamA and TeamB, while None stays None and so matches only unaligned
            // players.
            if (selectType == SelectTargetType.Me)
            {
                IBaseGameController target = attacker.notify.broadcastFun<IBaseGameController>(11);
                bc = target as BasicController;
            }
            else if (selectType == SelectTargetType.Enemy)
            {
                if (team != FightTeam.None)
                {
                    team = team == FightTeam.TeamA ? FightTeam.TeamB : FightTeam.TeamA;
                }

                bc = GetNearestByTeam(attacker, team, isActive);
            }
            else if (selectType == SelectTargetType.Own)
            {
                bc = GetNearestByTeam(attacker, team, isActive);
            }
            else if (selectType == SelectTargetType.All)
            {
                bc = GetNearestByTeam(attacker, FightTeam.None, isActive);
            }
            else if (selectType == SelectTargetType.Caster)
            {
                IBaseGameController target = attacker.notify.broadcastFun<IBaseGameController>(11);
                bc = target as BasicController;
            }
            else if (selectType == SelectTargetType.CustomId)
            {
                IBaseGameController target = attacker.notify.broadcastFun<IBaseGameController>(12);
                bc = target as BasicController;
            }
        }
        return bc;
    }

    //按触发者选择目标
    public BasicController SelectTargetByTrigger(IBaseGameController attacker, int triggerManId, SelectTargetType selectType)
    {
        FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(attacker.ID);
        BasicController triggerMan = BasicController.Get(triggerManId);

        BasicController bc = null;
        
        // Team-based modes search around the trigger player, using the attacker's team from fight
        // data. Me returns the trigger player itself.
        if (attacker != null && triggerMan != null)
        {
            if (selectType == SelectTargetType.Me)
            {
                bc = triggerMan;
            }
            else if (selectType == SelectTargetType.Enemy)
            {
                FightTeam team = FightTeam.None;
                if (player.team != FightTeam.None)
                {
                    team = player.team == FightTeam.TeamA ? FightTeam.TeamB : FightTeam.TeamA;
                }

                bc = GetNearestByTrigger(triggerManId, team);
            }
            else if (selectType == SelectTargetType.Own)
            {
                bc = GetNearestByTrigger(triggerManId, player.team);
            }
            else if (selectType == SelectTargetType.All)
            {
                bc = GetNearestByTrigger(triggerManId, FightTeam.None);
            }
            else if (selectType == SelectTargetType.Caster)
            {
                IBaseGameController target = attacker.notify.broadcastFun<IBaseGameController>(11);
                bc = target as BasicController;
            }
            else if (selectType == SelectTargetType.CustomId)
            {
                IBaseGameController target = attacker.notify.broadcastFun<IBaseGameController>(12);
                bc = target as BasicController;
            }
        }
        return bc;
    }

    public List<BasicController> GetEffectTarget(FightTeam atkTeam, EffectTargetType effectTargetType)
    {
        List<BasicController> targetList = new List<BasicController>();
        // Returns a new list on each call. An unmatched effect type yields an empty list.
        if (effectTargetType == EffectTargetType.All)
        {
            for (int i = 0; i < BasicController.allPlayer.Count; i++)
            {
                FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(BasicController.allPlayer[i].ID);
                if (player.isDead == false)
                {
                    targetList.Add(BasicController.allPlayer[i]);
                }
            }
        }
        else if (effectTargetType == EffectTargetType.Own)
        {
            for (int i = 0; i < BasicController.allPlayer.Count; i++)
            {
                FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(BasicController.allPlayer[i].ID);
                if (player.isDead == false && player.team == atkTeam)
                {
                    targetList.Add(BasicController.allPlayer[i]);
                }
            }
        }
        else if (effectTargetType == EffectTargetType.Enemy)
        {
            for (int i = 0; i < BasicController.allPlayer.Count; i++)
            {
                FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(BasicController.allPlayer[i].ID);
                if (player.isDead == false)
                {
                    // Team None players count as enemies for every attacker, and an attacker of
                    // team None sees every living player as an enemy. CombatTool.first is removed
                    // after each add, so it never stays in the list.
                    if (player.team != atkTeam || player.team == FightTeam.None)
                    {
                            targetList.Add(BasicController.allPlayer[i]); //npc处理数据和玩家不一样
                            if (targetList.Contains(CombatTool.first))
                                targetList.Remove(CombatTool.first);
                    }
                }
            }
        }

        return targetList;
    }

    public BasicController GetNearestByTeam(IBaseGameController attacker, FightTeam team = FightTeam.None, bool isActive = false)
    {
        BasicController bc = null;     
        // The controller from notifier id 10 is skipped as a candidate, so the attacker's own side
        // never targets itself.
        IBaseGameController selfBaseCtrl = attacker.notify.broadcastFun<IBaseGameController>(10);

         if (attacker == null)
            return null;

        Dictionary<int, FightPlayerData> dic = FightPlayerDataManager.Inst.AllPlayer;
        RaycastHit hit = new RaycastHit();
        float d = 0;
        // Starting at 100 caps the search radius. Only candidates closer than 100 units to the
        // attacker's point from notifier id 14 can be chosen.
        float dis = 100f;          
        int partol = 0;
        // Team A is looked for on layer 17 and team B on layer 18.
        if (team == FightTeam.TeamA)
        {
            partol = 17;
        }
        else if (team == FightTeam.TeamB)
        {
            partol = 18;
        }
        else
        {
            partol = -1;
        }      
        foreach (FightPlayerData v in dic.Values)
        {
            if (v != null)
            {
                if (v.isDead == false)
                {
                    // The team must match exactly, so a None search considers only None-team
                    // players.
                    if (v.team == team)
                    {
                        BasicController item = BasicController.Get(v.ownerID);
                        if (item == null || attacker == null || v.ownerID == selfBaseCtrl.ID || !item.EnableAttacked())
                            continue;

                        d = Vector3.Distance(attacker.notify.broadcastFun<Vector3>(14), item.transform.position + Vector3.up);

                        if (d < dis)
                        {
                            if (!isActive)
                            {
                                // A passive search accepts a target only when the line reaches its
                                // layer first, or for team None when no obstacle lies between.
                                // An active search skips the sight check.
                                if (partol == -1 ? !CheckNoCollider(attacker, item, out hit)
                                    : CheckNoCollider(attacker, item, out hit, partol) && hit.transform.gameObject.layer == partol)
                                {
                                    dis = d;
                                    bc = item;
                                }
                            }
                            else
                            {
                                dis = d;
                                bc = item;
                            }
                        }                        
                    }
                }
            }
        }

        if (bc != null)
        {
            // An active search that finds a target broadcasts the Lock button state under id 171.
            if (isActive)
                EventNotify.Broadcastmsg<UAVBtnState>(171, UAVBtnState.Lock);
        }
        return bc;
    }

    public bool CheckNoCollider(IBaseGameController attacker, BasicController bc, out RaycastHit hit, int partol = -2)
    {
        Vector3 pos = Vector3.zero;
        // Raid monsters are aimed at their Pelvis joint, and the end point stays at the origin if
        // the joint is missing. Other controllers are aimed one unit above their transform.
        if (bc is RaidMonController)
        {
            CombatSkinPersonThird.JointInfo joint = GTool.GetJoint(bc, "Pelvis");
            if (joint != null)
            {
                pos = joint.col.transform.position;
            }
        }
        else
        {
            pos = bc.transform.position + Vector3.up;
        }

        return RayCast(attacker, pos, out hit, partol);
    }

    public bool RayCast(IBaseGameController attacker, Vector3 pos, out RaycastHit hit, int patrolLayer)
    {
        bool hitObj = false;

        // -2 casts against mask 256 (layer 8) alone. Any other value adds that layer's bit; for
        // example, 17 gives 131072 | 256 = 131328. The result is true when anything on the mask
        // lies on the line from the attacker's point (notifier id 14).
        if (patrolLayer == -2)
            hitObj = Physics.Linecast(attacker.notify.broadcastFun<Vector3>(14), pos, out hit, 256);
        else
            hitObj = Physics.Linecast(attacker.notify.broadcastFun<Vector3>(14), pos, out hit, 1 << patrolLayer | 256);

        return hitObj;
    }

    //按触发者选择最近目标
    public BasicController GetNearestByTrigger(int triggerManId, FightTeam team = FightTeam.None)
    {
        BasicController bc = null;
        BasicController triggerMan = BasicController.Get(triggerManId);
        if (triggerMan == null)
        {
            return null;
        }

        // Candidates come already filtered by team. Unlike GetNearestByTeam, attackability is not
        // checked.
        List<FightPlayerData> lstPlayers = FightPlayerDataManager.Inst.GetPlayerList(team);
        RaycastHit hit;
        float d = 0;
        float dis = 100f;
        int partol = 0;
        if (team == FightTeam.TeamA)
        {
            partol = 17;
        }
        else if (team == FightTeam.TeamB)
        {
            partol = 18;
        }
        else
        {
            partol = -1;
        }
        foreach (FightPlayerData v in lstPlayers)
        {
            if (v != null)
            {
                if (v.isDead == false)
                {
                    BasicController item = BasicController.Get(v.ownerID);
                    if (item == null || triggerMan == null || v.ownerID == triggerMan.ID)
                        continue;
                    // Distances and sight lines run between points one unit above the trigger
                    // player and each candidate.
                    d = Vector3.Distance(triggerMan.transform.position + Vector3.up, item.transform.position + Vector3.up);
                    if (d < dis)
                    {                        
                        // Same rule as in GetNearestByTeam: a None search needs an unobstructed
                        // line, and a team search needs the first hit to be on that team's layer.
                        if (partol == -1 ? !Physics.Linecast(triggerMan.transform.position + Vector3.up, item.transform.position + Vector3.up, out hit, 256)
                            : Physics.Linecast(triggerMan.transform.position + Vector3.up, item.transform.position + Vector3.up, out hit, 1 << partol | 256)
                            && hit.transform.gameObject.layer == partol)
                        {
                            dis = d;
                            bc = item;
                        }
                    }
                }
            }
        }

        return bc;
    }
}
