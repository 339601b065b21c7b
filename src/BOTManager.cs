/*
 * Singleton MonoBehaviour that sets up and runs a team match of bots. Start first gathers the
 * spawn points and splits them by team, and only then runs Init. Init reads the map's player
 * count, collects the active patrol points, registers the main role, spawns the bots onto free
 * spawn points, builds up to three clearance conditions and listens for round results. Update
 * ticks each condition every frame, ShowKillEnemyPoint keeps per-team kill counts in the shared
 * Photon round data, and RoundResult ends the game by pausing all bots. Subclasses can override
 * the virtual steps, but the spawn lists must exist before CreateBOTs runs.
 */
using UnityEngine;
using System.Collections.Generic;
using Combat.Game;
using Broadcast;
using Fighting;

/// <summary>
/// Two clearance-code and data pairs stored as plain ints.
/// </summary>
public struct MapConditionInfo
{
    public int clear1;
    public int data1;
    public int clear2;
    public int data2;
}

public class BOTManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Instance is null outside that span.
    /// </summary>
    static private BOTManager _instance;
    /// <summary>
    /// BotList holds every combatant, the main role included; the team lists split the same objects
    /// by team.
    /// </summary>
    public List<BOTBase> BotList;
    public List<BOTBase> TeamAList ;
    public List<BOTBase> TeamBList;

    static public BOTManager Instance { get { return _instance; } }
    protected List<BattleSpawnPoint> _spawnPointA;
    protected List<BattleSpawnPoint> _spawnPointB;
    protected float _startTime = 0;
    protected List<PartolPoint> _points ;
    public int GunOrderId = 0;
    public List<string> NameList = new List<string>();

    protected bool _gameEnd = false;
    protected GameResult _gameResult;

    protected List<BOTConditionBase> _conList =new List<BOTConditionBase>();

    protected int _teamAKill = 0;
    protected int _teamBKill = 0;

    protected int[] rdArr = new int[10];

    public List<BattleSpawnPoint> SpawnPointA { get { return _spawnPointA; } }
    public List<BattleSpawnPoint> SpawnPointB { get { return _spawnPointB; } }
    public bool GameEnd { get { return _gameEnd; } }

    protected BattleSpawnPoint[] _spawnPtsList;
    public GameObject Model;

    public GameObject PartolPoints;
    /// <summary>
    /// Defaults to 10 and is replaced in Init by the map's player count. The count includes the
    /// main role, so CreateBOTs spawns one fewer bot.
    /// </summary>
    protected int _totalCount = 10;

	public List<BOTConditionBase> ConList {
		get {
			return this._conList;
		}
	}

    public FightPlayerData MainRoleData;

    public float ReadyStartTime;

    protected virtual void Awake()
    {
        
        _instance = this;
    }

    protected virtual void Init()
    {
        _totalCount = CombatModeBOT.CurMap.player;
        _points = new List<PartolPoint>();
        TeamAList = new List<BOTBase>();
        TeamBList = new List<BOTBase>();
        BotList = new List<BOTBase>();
        int count = PartolPoints.transform.childCount;
        
        // The main role's controller, id -1, goes first into BotList and TeamAList, so it always
        // plays for team A; Get(-1) must find it or this line throws.
        this.BotList.Add(Combat.Controller.BasicController.Get(-1).GetComponent<BOTBase>());
        this.TeamAList.Add(Combat.Controller.BasicController.Get(-1).GetComponent<BOTBase>());

        for (int i = 0; i < count; i++)
        {
            PartolPoint point = PartolPoints.transform.GetChild(i).GetComponent<PartolPoint>();
            if (point != null && point.gameObject.activeSelf)
            {
                // Appends the child index to the point's existing name; SearchPath later renames
                // each point to its list index.
                point.name += i;
                _points.Add(point);
            }
        }
        // CreateBOTs draws on the patrol points gathered above and on the spawn lists that Start
        // built before Init.
        CreateBOTs();
        CreateCon();
		
        // Released again in OnDestroy.
        BroadcastMsg.Instance.AddListener<GameResult>(BOTMsg.BotResult.ToString(), RoundResult);
        
    }

    protected virtual void CreateCon()
    {
        // Each of the map's three clearance settings may yield a condition; a null from the
        // factory is skipped.
        BOTConditionBase con = ConditionFactory.CreBotCondition(CombatModeBOT.CurMap.clearance1, CombatModeBOT.CurMap.data1);
        if (con != null)
        {
            _conList.Add(con);
        }
        con = ConditionFactory.CreBotCondition(CombatModeBOT.CurMap.clearance2, CombatModeBOT.CurMap.data2);
        if (con != null)
        {
            _conList.Add(con);
        }
        con = ConditionFactory.CreBotCondition(CombatModeBOT.CurMap.clearance3, CombatModeBOT.CurMap.data3);
        if (con != null)
        {
            _conList.Add(con);
        }
    }

    public FightPlayerData GetMainRole()
    {
        return FightPlayerDataManager.Inst.GetPlayer(-1);
    }

    protected virtual void CreateBOTs()
    {
        Vector3 pos = Vector3.zero;
        // Ids run from 1 to _totalCount - 1, with even ids on team A and odd ids on team B. With
        // 10 players, ids 2, 4, 6 and 8 join A and 1, 3, 5, 7 and 9 join B, which with the main
        // role gives five against five.
        for (int i = 1; i <= _totalCount - 1;i++ )
        {
            GameObject botObj = Instantiate(Model) as GameObject;
            BOTBase bot = botObj.GetComponent<BOTBase>();
            bot.Init(i, i % 2 == 0 ? RoomMultiplayerMenuStrs.TeamAName : RoomMultiplayerMenuStrs.TeamBName, 1, _points);
            if (bot.FightData.team == FightTeam.TeamA )
            {
                TeamAList.Add(bot);
                bot.name = bot.FightData.ownerID.ToString();
                // RandomBornPos removes the point it returns, so no two bots share a spawn; an
                // empty list throws.
                pos = RandomBornPos(_spawnPointA);
                BuildStartPos(bot, pos);
            }else if(bot.FightData.team == FightTeam.TeamB)
            {
                TeamBList.Add(bot);
                bot.name = bot.FightData.ownerID.ToString();
                pos = RandomBornPos(_spawnPointB);
                BuildStartPos(bot, pos);
            }
        
            BotList.Add(bot);

        }
    }

    protected void BuildStartPos(BOTBase bot, Vector3 pos)
    {
        bot.transform.position = pos;
        // The agent is enabled only after the transform has been placed on the spawn point.
        bot.GetComponent<UnityEngine.NavMeshAgent>().enabled = true;
    }

    public void ShowKillEnemyPoint(FightPlayerData killer, FightPlayerData beKiller, int weaponId, bool isHead)
    {
        // A victim from team A credits team B, and any other victim credits team A.
        if (beKiller.team == FightTeam.TeamA)
        {
            _teamBKill++;
            PhotonTool.round.bTeamNum = _teamBKill;
            // Fires only when the team is exactly 5 kills short of WinKillNum; for example, with
            // WinKillNum 30 it fires at the 25th kill.
            if (PhotonTool.round.WinKillNum - PhotonTool.round.bTeamNum == 5)
            {
                EventNotify.Broadcastmsg<FightTeam>((ushort)EVENT_NOTIFY.ATTR_PLAYERTEAM, FightTeam.TeamB);
            }
        }
        else
        {
            _teamAKill++;
            PhotonTool.round.aTeamNum = _teamAKill;
            if (PhotonTool.round.WinKillNum - PhotonTool.round.aTeamNum == 5)
            {
                EventNotify.Broadcastmsg<FightTeam>((ushort)EVENT_NOTIFY.ATTR_PLAYERTEAM, FightTeam.TeamA);
            }
        }
        // The score update is sent after every kill, whichever team scored.
        EventNotify.Broadcastmsg((ushort)EVENT_NOTIFY.ACE_UPDATE_SCORE);
    }

    protected void RoundResult_GameRound()
    {
        // deadNum is only checked for TeamA when it has members; TeamB is likewise examined when
        // it has members.
        int deadNum = 0;
        if (this.TeamAList.Count > 0)
        {
            foreach (BOTBase player in this.TeamAList)
            {
                if (player.FightData.isDead)
                {
                    deadNum++;
                }
            }
            // An empty team is skipped, so it never counts as wiped out.
            if (deadNum == this.TeamAList.Count)
            {
                _gameResult = GameResult.TeamB_Win;
            }
        }
        if (this.TeamBList.Count > 0)
        {
            deadNum = 0;
            foreach (BOTBase player in this.TeamBList)
            {
                if (player.FightData.isDead)
                {
                    deadNum++;
                }
            }
            // Team B is checked second, so when both teams are fully dead the result is TeamA_Win.
            if (deadNum == this.TeamBList.Count)
            {
                _gameResult = GameResult.TeamA_Win;
            }
        }
    }

    protected virtual void RoundResult(GameResult result)
    {
        _gameResult = result;
        // Any result other than TeamA_Win, including one that is not a team win, is handled as a
        // team B win. Both branches end the game and raise Photon event 4, but only a team A win
        // broadcasts MAIN_ROLE_GAMEOVER.
        if (_gameResult == GameResult.TeamA_Win)
        {
            _gameEnd = true;
            EndGame();
            _gameResult = GameResult.TeamA_Win;
            PhotonTool.round.winTeam = FightTeam.TeamA;
            PhotonEventCall.onEventCall(4, null);
            BroadcastMsg.Instance.Broadcast(PLAYER_DAMAGE_MSG.MAIN_ROLE_GAMEOVER.ToString());
        }
        else
        {
            _gameEnd = true;
            EndGame();
            _gameResult = GameResult.TeamB_Win;
            PhotonTool.round.winTeam = FightTeam.TeamB;
            PhotonEventCall.onEventCall(4, null);
        }
    }

    protected void InitTeamPoint()
    {
        // The spawn-point parent is found by name, and the method throws if no such object is
        // active.
        GameObject parent = GameObject.Find(BattleNormalConst.RoomSpawnPointsMother);
        _spawnPtsList = parent.GetComponentsInChildren<BattleSpawnPoint>();
        BuildSpawnPoint();
    }

    protected virtual void Start()
    {
        InitTeamPoint();
        Init();
    }

    protected virtual void Update()
    {
        foreach (BOTConditionBase con in _conList)
        {
            con.Update();
        }
    }

    public Vector3 RandomBornPos(List<BattleSpawnPoint> list)
    {
        // Picks a random point and removes it from the caller's list, so each point is handed out
        // once.
        int index = Random.Range(0, list.Count);
        BattleSpawnPoint spawnPoint = list[index];
        list.RemoveAt(index);
        return spawnPoint.transform.position;
    }

    public void BuildSpawnPoint()
    {
        _spawnPointA = new List<BattleSpawnPoint>();
        _spawnPointB = new List<BattleSpawnPoint>();
        for (int i = 0; i < _spawnPtsList.Length; i++)
        {
            // Points whose target team is None go to list A and all others go to list B.
            if ((FightTeam)_spawnPtsList[i].targetTeam == FightTeam.None)
            {
                _spawnPointA.Add(_spawnPtsList[i]);
            }
            else
            {
                _spawnPointB.Add(_spawnPtsList[i]);
            }
        }
        // Drops the element at index 1 of list A, so that point is never used; list A needs at
        // least two points or this throws.
        _spawnPointA.RemoveAt(1);
    }

    public void RoundEnd()
    {
        foreach (BOTBase bot in BotList)
        {
            // Skins are only hidden; the bots stay in the scene.
            if (bot.SkinRoot != null)
            {
                bot.SkinRoot.gameObject.SetActive(false);
            }
        }
    }

    protected virtual void OnDestroy()
    {
        _instance = null;
        BroadcastMsg.Instance.ReleaseListener<GameResult>(BOTMsg.BotResult.ToString(), RoundResult);
    }

    /// <summary>
    /// Linear search by owner id that returns null when nothing matches.
    /// </summary>
    public BOTBase GetBotBaseByID(int ownerId)
    {
        BOTBase bot=null;
        foreach (BOTBase botB in BotList)
        {
            if (ownerId == botB.FightData.ownerID)
            {
                bot = botB;
                break; 
            }
        }
        return bot;
    }

    public void StartGame()
    {
        foreach (BOTBase bot in BotList)
        {
            bot.IsPause = false;
            // Re-enables each agent, since MoveStop and EndGame may have left it disabled or
            // stopped.
            bot.MoveCtrl.Agent.enabled = true;
        }
    }

    public void EndGame()
    {
        foreach (BOTBase bot in BotList)
        {
            bot.IsPause = true;
            // The agent is stopped only when it is enabled; the bot is paused either way.
            if (bot.MoveCtrl != null && bot.MoveCtrl.Agent.enabled)
            {
                bot.MoveCtrl.Agent.Stop();
            }
        }
    }
}
