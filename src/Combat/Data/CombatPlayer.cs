/*
 * Holds one combatant's fight state, either in its own backing fields or in a shared
 * FightPlayerData record looked up by owner id. Each proxied property reads and writes its backing
 * field while no record is bound, and forwards to the record once one is, so callers use the same
 * members before and after binding. Binding happens in Init, which asks
 * FightPlayerDataManager.Inst for the record and, after a successful lookup, returns early on
 * every later call. Values written before binding stay in the backing fields and are not copied
 * into the record.
 */
using UnityEngine;
using Fighting;

namespace Combat.Data
{
    /// <summary>
    /// 战斗内对象的逻辑数据
    /// </summary>
    public class CombatPlayer
    {
        public Transform self;

        /// <summary>
        /// Every property from here to boomDef uses this pattern. A value set before Init binds a
        /// record drops out of view afterwards, because reads then come from the record.
        /// </summary>
        public int playerID { get { return (player == null) ? _playerID : player.playerID; } set { if (player == null) _playerID = value; else player.playerID = value; } }
        public int wponID { get { return (player == null) ? _wponID : player.wponID; } set { if (player == null) _wponID = value; else player.wponID = value; } }
        /// <summary>
        /// wponFormID, infSpeedUping, fovState, fov, deapFov and formType are plain fields. They
        /// stay on this object after binding and are not shared through the record.
        /// </summary>
        public int wponFormID;
        public string name { get { return (player == null) ? _name : player.playerName; } set { if (player == null) _name = value; else player.playerName = value; } }
        public FightTeam team { get { return (player == null) ? _team : player.team; } set { if (player == null) _team = value; else player.team = value; } }
        public int curHp { get { return (player == null) ? _curHp : player.curHp; } set { if (player == null) _curHp = value; else player.curHp = value; } }
        public int maxHp { get { return (player == null) ? _maxHp : player.maxHp; } set { if (player == null) _maxHp = value; else player.maxHp = value; } }
        int killNum { get { return (player == null) ? _killNum : player.killNum; } set { if (player == null) _killNum = value; else player.killNum = value; } }
        public int infKill { get { return (player == null) ? _infKill : player.infKill; } set { if (player == null) _infKill = value; else player.infKill = value; } }
        public int survive { get { return (player == null) ? _survive : player.survive; } set { if (player == null) _survive = value; else player.survive = value; } }
        public int deaths { get { return (player == null) ? _deaths : player.deaths; } set { if (player == null) _deaths = value; else player.deaths = value; } }
        public int score { get { return (player == null) ? _score : player.score; } set { if (player == null) _score = value; else player.score = value; } }
        public int rank { get { return (player == null) ? _rank : player.rank; } set { if (player == null) _rank = value; else player.rank = value; } }
        /// <summary>
        /// Unlike the other getters, reading god calls Init first. The first read can therefore
        /// bind the record and return the record's value instead of _god.
        /// </summary>
        public bool god { get { Init(); return (player == null) ? _god : player.god; } set { if (player == null) _god = value; else player.god = value; } }
        /// <summary>
        /// While unbound this reads curHp, which resolves to _curHp. Death is any value of 0 or
        /// below, so -5 and 0 both count as dead.
        /// </summary>
        public bool isDead { get { return (player == null) ? (curHp <= 0) : (player.curHp <= 0); } }
        public bool infSpeedUping;

        public bool canReborn { get { return (player == null) ? _canReborn : player.canReborn; } set { if (player == null) _canReborn = value; else player.canReborn = value; } }
        public bool infmatrix { get { return (player == null) ? _infmatrix : player.infmatrix; } set { if (player == null) _infmatrix = value; else player.infmatrix = value; } }
        public EInfType InfType { get { return (player == null) ? _InfType : player.InfType; } set { if (player == null) _InfType = value; else player.InfType = value; } }

        public int ac { get { return (player == null) ? _ac : player.ac; } set { if (player == null) _ac = value; else player.ac = value; } }
        public int maxArmor { get { return (player == null) ? _maxArmor : player.maxArmor; } set { if (player == null) _maxArmor = value; else player.maxArmor = value; } }
        public int headDef { get { return (player == null) ? _headDef : player.headDef; } set { if (player == null) _headDef = value; else player.headDef = value; } }
        public int bodyDef { get { return (player == null) ? _bodyDef : player.bodyDef; } set { if (player == null) _bodyDef = value; else player.bodyDef = value; } }
        public int boomDef { get { return (player == null) ? _boomDef : player.boomDef; } set { if (player == null) _boomDef = value; else player.boomDef = value; } }

        /// <summary>
        /// Becomes true only after a lookup has returned a record, and is never reset here.
        /// </summary>
        private bool _init;
        private FightPlayerData player;

        private int _playerID, _wponID, _curHp, _maxHp, _killNum,
                    _infKill, _survive, _deaths, _score, _rank,
                    _ac, _maxArmor, _headDef, _bodyDef, _boomDef;

        private bool _god, _canReborn, _infmatrix;
        /// <summary>
        /// These defaults apply only while unbound: an empty name, TeamA, HumanNormal and an
        /// ownerID of -1.
        /// </summary>
        private string _name = string.Empty;
        private FightTeam _team = FightTeam.TeamA;
        private EInfType _InfType = EInfType.HumanNormal;

        /// <summary>
        /// Init() uses this as its lookup key, so it must be set before Init() is called.
        /// </summary>
        private int _ownerID = -1;
        public EFOVState fovState;

        public int fov = 45;
        public int deapFov = 9;

        public CombatPlayer() { }

        /// <summary>
        /// Only stores the transform. No record is bound until Init is called.
        /// </summary>
        public CombatPlayer(Transform self)
        {
            this.self = self;
        }

        public bool isInit { get { return _init; } }

        /// <summary>
        /// Returns null until Init has found a record.
        /// </summary>
        public FightPlayerData GetData() { return player; }

        /// <summary>
        /// 用于预约特定的OwnerID
        /// </summary>
        public int ownerID { get { return (player == null) ? _ownerID : player.ownerID; } set { if (player == null) _ownerID = value; else player.ownerID = value; } }

        /// <summary>
        /// 把数据同步成弱缓存
        /// </summary>
        public void Init()
        {
            // A failed lookup leaves _init false, so the next call tries again.
            if (_init)
                return;

            if (player == null)
                player = FightPlayerDataManager.Inst.GetPlayer(ownerID);

            _init = (player != null) ? true : false;
        }

        /// <summary>
        /// Looks the record up with the argument but does not store it into ownerID. Once bound,
        /// ownerID reads from the record instead.
        /// </summary>
        public void Init(int ownerID)
        {
            if (_init)
                return;

            if (player == null)
                player = FightPlayerDataManager.Inst.GetPlayer(ownerID);

            _init = (player != null) ? true : false;
        }

        /// <summary>
        /// data needs at least three elements, in the order head, body, boom. Any further elements
        /// are ignored.
        /// </summary>
        public void SetDef(int[] data)
        {
            headDef = data[0];
            bodyDef = data[1];
            boomDef = data[2];
        }

        /// <summary>
        /// Returns a new array on each call, in the same order SetDef reads, so SetDef(GetDef())
        /// leaves the values unchanged.
        /// </summary>
        public int[] GetDef()
        {
            int[] data = new int[3];
            data[0] = headDef;
            data[1] = bodyDef;
            data[2] = boomDef;
            return data;
        }

        internal EquipformType formType;

        public override string ToString()
        {
            return string.Format("[CombatPlayer ownerID={0} ,team={1}  ]", ownerID, team);
        }
    }
}
