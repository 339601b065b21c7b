/*
 * Keeps a registry of the PveAIBase characters in a fight, listed by team (A, B and All) and by
 * monster type; every lookup here walks these lists. CreateAIBase takes a pooled model, registers
 * it and then initialises it, and RemoveTarget takes it out of the same lists. The targeting
 * helpers pick the attacker itself, its current enemy or the nearest living character of a team,
 * with a raycast check when the height gap is large. Init must run before any lookup because it
 * builds the dictionaries. Over drops the singleton, so the next Instance access creates a new
 * manager that is not yet initialised.
 */
using System; 
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class PveAIManager
{
    private static PveAIManager _instance;

    /// <summary>
    /// 按阵营
    /// </summary>
    public Dictionary<TeamName, List<PveAIBase>> TeamDic;

    /// <summary>
    /// 按种类
    /// </summary>
    public Dictionary<int, List<PveAIBase>> TypeDic;

    //死亡名单
    public List<string> NameList;

    private PveAIBase _mainRole;
    /// <summary>
    /// ProxySkill.TargetDead sets this so that the main role's death is handled only once.
    /// </summary>
    public bool RoleDie;

    public PveAIManager()
    { 
    }

    public static PveAIManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PveAIManager();
            }
            return _instance;
        }
    }

    public PveAIBase MainRole
    {
        get
        {
            return _mainRole;
        }
    }

    public void Init()
    {
        NameList = new List<string>();
        TeamDic = new Dictionary<TeamName, List<PveAIBase>>();
        TypeDic = new Dictionary<int, List<PveAIBase>>();
        TeamDic[TeamName.All] = new List<PveAIBase>();
        TeamDic[TeamName.A] = new List<PveAIBase>();
        TeamDic[TeamName.B] = new List<PveAIBase>();
    }

    public void Over()
    {
        _mainRole = null;
        // After this, Instance returns a new manager whose dictionaries stay null until Init runs
        // again.
        _instance = null;
    }

    /// <summary>
    /// 创建显示和逻辑
    /// </summary>
    public PveAIBase CreateAIBase(int ownerId, Pvemonster monsterData, FightTeam team, Vector3 initPos)
    {
        var obj = Pool.Inst.Instantiatego(Pool.PrefabType.MODEL, "ModelBase", Vector3.zero, Quaternion.identity);
        // Detached from any parent so the model moves on its own in the scene.
        obj.transform.parent = null;
        PveAIBase ai = obj.GetComponent<PveAIBase>();
        // The Contains checks keep a reused pooled object from being listed twice. A character
        // with FightTeam.None goes only into the All list.
        if (team == FightTeam.TeamA && !TeamDic[TeamName.A].Contains(ai))
        {
            TeamDic[TeamName.A].Add(ai);
        }
        else if (team == FightTeam.TeamB && !TeamDic[TeamName.B].Contains(ai))
        {
            TeamDic[TeamName.B].Add(ai);
        }
        if (!TeamDic[TeamName.All].Contains(ai))
        {
            TeamDic[TeamName.All].Add(ai);
        }
        // Registered before ai.Init, so lookups made during Init can already find it.
        AddToTypeDic(monsterData.mstype, ai);
        ai.Init(ownerId, monsterData, team, initPos);
        return ai;
    }

    private void AddToTypeDic(int msType, PveAIBase ai)
    {
        if (!TypeDic.ContainsKey(msType))
        {
            TypeDic.Add(msType, new List<PveAIBase>());
        } 
        // Unlike the team lists, the type list adds the character without checking whether it is
        // already there.
        TypeDic[msType].Add(ai);
    }

    /// <summary>
    /// 选择攻击目标
    /// </summary>
    public PveAIBase SelectTarget(int attackerId, SelectTargetType selectType)
    {
        PveAIBase attackAI = GetAIBase(attackerId); 
        AIBase selectAI = null;
        if (attackAI != null)
        {
            if (selectType == SelectTargetType.Me)
            {
                selectAI = attackAI;
            }
            else if (selectType == SelectTargetType.Enemy)
            {
                // Returns the attacker's PatrolBeha.Enemy, which can be null, and the cast at the
                // end turns the AIBase back into a PveAIBase.
                selectAI = attackAI.PatrolBeha.Enemy;
            }
            else if (selectType == SelectTargetType.Own)//自己阵营里离自己最近的一个
            {
                selectAI = GetNearestByTeam(attackerId, attackAI.FightData.team);
            }
            else if (selectType == SelectTargetType.All)
            {
                selectAI = GetNearestByTeam(attackerId);
            }
        } 
        // Null when the attacker id is unknown or no candidate matches.
        return (PveAIBase)selectAI;
    } 

    /// <summary>
    /// 设定主角
    /// </summary>
    public void SetMainRole(PveAIBase ai)
    {
        _mainRole = ai;
    }

    /// <summary>
    /// 是否主角
    /// </summary>
    public bool IsMainRole(int id)
    { 
        if (_mainRole != null && id == _mainRole.FightData.ownerID)
        {
            return true;
        }
        return false;
    } 

    /// <summary>
    /// 得到阵营中离自己最近的目标
    /// </summary>
    public PveAIBase GetNearestByTeam(int attackerId, FightTeam team = FightTeam.None)
    {
        PveAIBase nearest = null;
        PveAIBase attackAI = GetAIBase(attackerId);
        List<PveAIBase> list = null;
        var dis = 0f;
        var min = float.MaxValue;

        // Raycast layer index: 17 for team A, 18 for team B, and -1 for all layers.
        int rayCount = 0;
        if (team == FightTeam.TeamA)
        {
            list = TeamDic[TeamName.A];
            rayCount = 17;
        }
        else if(team == FightTeam.TeamB)
        {
            list = TeamDic[TeamName.B];
            rayCount = 18;
        }
        else
        {
            list = TeamDic[TeamName.All];
            rayCount = -1;
        } 
        foreach(PveAIBase o in list)
        {
            // Skips null entries, the attacker itself and dead characters.
            if (o != null && o != attackAI && !o.FightData.isDead)
            {
                dis = Vector3.Distance(attackAI.transform.position, o.transform.position);
                //选择和自己最近的

                if (dis < min)
                {
                    //和自己距离未超过两层时，如果此对象的高度和自己相差大于3，则认为有遮挡
                    if (Mathf.Abs(attackAI.transform.position.y - o.transform.position.y) > 3)
                    {
                        RaycastHit hitInfo;
                        //包括地面的
                        Vector3 dir = o.transform.position - attackAI.transform.position;
                        // When the height gap is over 3, e.g. attacker at y 0 and candidate at y
                        // 5, the candidate counts only if a ray from one unit above the attacker
                        // toward it hits something on the chosen layer within that distance.
                        // Otherwise the nearer candidate is taken directly.
                        if (Physics.Raycast(attackAI.transform.position + Vector3.up, dir, out hitInfo, dis, rayCount < 0 ? Physics.AllLayers : 1 << rayCount))
                        {
                            if (hitInfo.transform.gameObject != null)
                            {
                                min = dis;
                                nearest = o;
                            }
                        }
                    }
                    else
                    {
                        min = dis;
                        nearest = o;
                    } 
                }
            }
        }
        return nearest;
    }

    public PveAIBase GetAIBase(int id, FightTeam team = FightTeam.None)
    {
        PveAIBase target = null;
        List<PveAIBase> list = null;
        if (team == FightTeam.TeamA)
        {
            list = TeamDic[TeamName.A];
        }
        else if (team == FightTeam.TeamB)
        {
            list = TeamDic[TeamName.B];
        }
        else
        {
            list = TeamDic[TeamName.All];
        }
        // Walks the whole list, so if an id appears twice the last match wins; an unknown id
        // returns null.
        foreach (PveAIBase o in list)
        {
            if (o.FightData.ownerID == id)
            {
                target = o;
            }
        }
        return target;
    }

    public List<PveAIBase> GetTeamList(FightTeam team = FightTeam.None)
    {
        List<PveAIBase> list = null;
        if (team == FightTeam.TeamA)
        {
            list = TeamDic[TeamName.A];
        }
        else if (team == FightTeam.TeamB)
        {
            list = TeamDic[TeamName.B];
        }
        else
        {
            list = TeamDic[TeamName.All];
        }
        return list;
    }

    /// <summary>
    /// 根据效果选取目标
    /// </summary>
    public List<PveAIBase> GetEffectTarget(FightTeam atkTeam, EffectTargetType effectTargetType)
    {
        List<PveAIBase> result = new List<PveAIBase>();
        if (effectTargetType == EffectTargetType.All)
        {
            // For All, the live All list itself is returned, so changes made by the caller change
            // the registry. The other cases return a new list.
            result = TeamDic[TeamName.All];
        }
        else if (effectTargetType == EffectTargetType.Own)
        {
            // If the attacker's team is neither A nor B, both this branch and the Enemy branch
            // return an empty list.
            if (atkTeam == FightTeam.TeamA)
            {
                result.AddRange(TeamDic[TeamName.A]);
            }
            else if (atkTeam == FightTeam.TeamB)
            {
                result.AddRange(TeamDic[TeamName.B]);
            }
        }
        else if (effectTargetType == EffectTargetType.Enemy)
        {
            if (atkTeam == FightTeam.TeamA)
            {
                result.AddRange(TeamDic[TeamName.B]);
            }
            else if (atkTeam == FightTeam.TeamB)
            {
                result.AddRange(TeamDic[TeamName.A]);
            }
        }
        return result;
    }

    /// <summary>
    /// 移除
    /// </summary>
    public void RemoveTarget(PveAIBase target)
    {
        FightTeam team = target.FightData.team;
        if (team == FightTeam.TeamA)
        {
            TeamDic[TeamName.A].Remove(target);
        }
        else if (team == FightTeam.TeamB)
        {
            TeamDic[TeamName.B].Remove(target);
        }
        TeamDic[TeamName.All].Remove(target);
        // Expects the type entry that AddToTypeDic made when the character was created.
        TypeDic[target.MonsterData.mstype].Remove(target);
    }
}
