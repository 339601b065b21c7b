using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using Combat.Controller;

namespace Fighting
{
    /// <summary>
    /// Fight player data.
    /// </summary>
	public class FightPlayerData
	{
        public int instanceid;
        /// <summary>
        /// The index in Room
        /// </summary>
        public int playerID; //the index onRoomData
        public int ownerID; //the owner id is the player's photon id
        public int skinID;
        public int wponID;
        public int icon;    //头像ID
        public int uavId; //无人机Id
        public int uavLevel; //无人机等级
        private FightTeam _team;
        public int suitId;
        private string mplayerName = "null";
        private int _curHp;
        /// <summary>
        /// Health is stored at ten times its display value; curHPForUI rounds up, so 1000 shows 100
        /// and 5 shows 1.
        /// </summary>
        private int _maxHp = 1000;
        private int _ac;
        private int _maxArmor;
        private int _headDef;
        private int _bodyDef;
        private int _boomDef;
        private int _killNum;
        private int headShot = 0;
        private int _keepKillNum;
        private int _deaths;
        private int _score;
        private int _teamScore;
        private int _headLevel;
        /// <summary>
        /// The rank starts at 6 until set.
        /// </summary>
        private int _rank = 6;
        private int _survive;
        private bool _leaveRoom = false;
        public int rebornIndex;

        private bool _isBot = false;
        public bool mIsRaidMon = false;
        private float _damagePer = 1.0f;

        public Combat.Enum.Judge judgeMode;

        public int countryflag;//国家标志

        public bool isViewer = false;           // 是否为观战玩家

        public int raidRebonCoin;
        public int raidDamage;
        public float dieTime;
        public int raidDamageRank;
        public int raidBuffLevel;

        public int assists;  //助攻数      //for UI

        public byte IsGM;        // 1是GM

        public int index;    // 玩家进入房间顺序

        public int levelGunKing;   // 猎人枪王排行等级    //for UI
        public bool isLeaderGunKing;//是否该领奖
        public Uavbuffdata curActingBuffDatava;  // 正在Acting的 UAVBuff Data

        [Obsolete("Use BasicController.Get()")]
        public Vector3 position;
        [Obsolete("Use BasicController.Get()")]
        public Quaternion rotation;
        public float eulerAnglesY;
        private bool _canReborn;

        private bool _god;

        private bool _infmatrix;
        private int _infKill;

        private EInfType _InfType = EInfType.HumanNormal;

        /// <summary>
        /// 玩家的VR
        /// </summary>
        public EVRMode vrmode = EVRMode.Normal;


        private Dictionary<int, float> dicHitedTimeByRaidSkill = new Dictionary<int, float>();

        public FightPlayerData()
        {
            // A random instance ID tells apart data objects for the same player.
            this.instanceid = UUID.RandomID();
        }

        public bool leaveRoom
        {
            get
            {
                return this._leaveRoom;
            }
            set
            {
                this._leaveRoom = value;
            }
        }

        public bool IsBot
        {
            get
            {
                return this._isBot;
            }
            set
            {
                this._isBot = value;
            }
        }
        /// <summary>
        /// Common attribute
        /// </summary>
        /// <value>The team.</value>
        public FightTeam team
        {
            get { return this._team; }
            // Setting the team raises event 48 even when the value is unchanged, and updates the
            // round's own team for the local player.
            set
            {
                this._team = value;
                if (ownerID == PhotonNetwork.player.ID)
                    PhotonTool.round.selfTeam = _team;
                EventNotify.Broadcastmsg((ushort)48);
            }
        }

        /// <summary>
        /// Gets or sets the name of the player.
        /// </summary>
        /// <value>The name of the player.</value>
        public string playerName
        {
            get
            {
                // The field starts as the text "null", not null, so this fallback only applies
                // when null is assigned.
                if (mplayerName == null)
                    return LanguageManager.GetText(LanguageKey.FIGHT_UI_GAINFAILURE);
                return mplayerName;
            }
            set { this.mplayerName = value; }
        }

        /// <summary>
        /// Gets or sets the max hp.
        /// </summary>
        /// <value>The max hp.</value>
        public int maxHp
        {
            get { return this._maxHp; }
            set { this._maxHp = value; }
        }
        /// <summary>
        /// Gets or sets the cur hp.
        /// </summary>
        /// <value>The cur hp.</value>
        public int curHp
        {
            get { return this._curHp; }
            set
            {
                // Health never goes below zero, and each set raises event 51 for listeners.
                this._curHp = Mathf.Max(0, value);
                EventNotify.Broadcastmsg((ushort)51);
            }
        }

        public int curHPForUI
        {
            get
            {
                return (int) Mathf.Ceil(curHp * 0.1f);
            }
        }
        /// <summary>
        /// Gets or sets the ac.
        /// </summary>
        /// <value>The ac.</value>
        public int ac
        {
            get { return this._ac; }
            set { this._ac = Mathf.Max(value, 0); }
        }
        /// <summary>
        /// Gets or sets the max armor.
        /// </summary>
        /// <value>The max armor.</value>
        public int maxArmor
        {
            get { return this._maxArmor; }
            set { this._maxArmor = value; }
        }
        /// <summary>
        /// Gets or sets the head def.
        /// </summary>
        /// <value>The head def.</value>
        public int headDef
        {
            get { return this._headDef; }
            set { this._headDef = Mathf.Max(0, value); }
        }
        /// <summary>
        /// Gets or sets the body def.
        /// </summary>
        /// <value>The body def.</value>
        public int bodyDef
        {
            get { return this._bodyDef; }
            set { this._bodyDef = Mathf.Max(0, value); }
        }
        /// <summary>
        /// Gets or sets the boom def.
        /// </summary>
        /// <value>The boom def.</value>
        public int boomDef
        {
            get { return this._boomDef; }
            set { this._boomDef = Mathf.Max(0, value); }
        }
        /// <summary>
        /// Gets or sets the keep kill number.
        /// </summary>
        /// <value>The keep kill number.</value>
        public int keepKillNum
        {
            get { return this._keepKillNum; }
            set { this._keepKillNum = value; }
        }
        /// <summary>
        /// 此回合中杀敌数
        /// </summary>
        public int killNum
        {
            get { return this._killNum; }
            set { this._killNum = value; }
        }
        /// <summary>
        /// Gets or sets the deaths.
        /// </summary>
        /// <value>The deaths.</value>
        public int deaths
        {
            get { return this._deaths; }
            set { this._deaths = value; }
        }
        /// <summary>
        /// Gets or sets the score.
        /// </summary>
        /// <value>The score.</value>
        public int score
        {
            get { return this._score; }
            set { this._score = value; }
        }

        public int teamScore
        {
            get { return this._teamScore; }
            set { this._teamScore = value; }
        }
        /// <summary>
        /// Gets or sets the head level.
        /// </summary>
        /// <value>The head level.</value>
        public int headLevel
        {
            get { return this._headLevel; }
            set { this._headLevel = value; }
        }

        /// <summary>
        /// 段位
        /// </summary>
        public int rank
        {
            get { return this._rank; }
            set { this._rank = value; }
        }
        /// <summary>
        /// At infomation mode.
        /// 感染者击杀
        /// </summary>
        /// <value>The inf kill.</value>
        public int infKill
        {
            get { return this._infKill; }
            set { this._infKill = value; }
        }
        /// <summary>
        /// survive turn
        /// 最大生存回合数
        /// </summary>
        /// <value>The survive turn.</value>
        public int survive
        {
            get { return this._survive; }
            set { this._survive = value; }
        }

        /// <summary>
        /// Gets or sets the type of the inf.
        /// </summary>
        /// <value>The type of the inf.</value>
        public EInfType InfType
        {
            get { return this._InfType; }
            set { this._InfType = value; }
        }

        /// <summary>
        /// Is Dead
        /// </summary>
        /// <value><c>true</c> if this instance is dead; otherwise, <c>false</c>.</value>
        public bool isDead
        {
            get
            {
                // Dead means health at or below zero, so a new instance with zero health counts as
                // dead until health is set.
                return (this._curHp <= 0);
            }
        }

        /// <summary>
        /// Extend attributes
        /// </summary>
        /// <value>The damage per.</value>
        public float damagePer
        {
            get { return this._damagePer; }
            set { this._damagePer = value; }
        }

        public bool god
        {
            get { return this._god; }
            set { this._god = value; }
        }

        public bool canReborn
        {
            get { return this._canReborn; }
            set { this._canReborn = value; }
        }

        public bool infmatrix
        {
            get
            {
                return this._infmatrix;
            }
            set
            {
                this._infmatrix = value;
            }
        }

        public int HeadShot
        {
            get { return this.headShot; }
            set { this.headShot = value; }
        }

        public void SaveHitedTime(int skillid, float time)
        {
            if (dicHitedTimeByRaidSkill.ContainsKey(skillid) == false)
                dicHitedTimeByRaidSkill.Add(skillid, time);
            else
                dicHitedTimeByRaidSkill[skillid] = time;
        }

        float GetLastHitTime(int skillid) 
        {
            float lastTime = 0.0f;
            if (dicHitedTimeByRaidSkill.ContainsKey(skillid))
            {
                lastTime = dicHitedTimeByRaidSkill[skillid];
            }
            return lastTime;
        }

        /// <summary>
        /// A skill never recorded uses 0, so it hits once Time.time passes the interval; a hit
        /// needs strictly more than the interval.
        /// </summary>
        public bool CheckHitInterTime(float interval, int skillId)
        {
            var bhit = false;
            var delta = Time.time - GetLastHitTime(skillId);
            bhit = delta > interval;
            return bhit;
        }

        /// <summary>
        /// Every infection type other than HumanNormal and MonKiller counts as a monster.
        /// </summary>
        public bool IsMonster()
        {
            return this.InfType != EInfType.HumanNormal && this.InfType != EInfType.MonKiller;
        }

        /// <summary>
        /// data must hold at least 3 entries in head, body, explosion order, matching GetDef;
        /// negatives are raised to 0.
        /// </summary>
        public void SetDef(int[] data)
        {
            this.headDef = data[0];
            this.bodyDef = data[1];
            this.boomDef = data[2];
        }

        public bool IsSelf()
        {
            return this.ownerID == PhotonNetwork.player.ID;
        }

        public int[] GetDef()
        {
            var tmp = new int[3];
            tmp[0] = this.headDef;
            tmp[1] = this.bodyDef;
            tmp[2] = this.boomDef;
            return tmp;
        }

        /// <summary>
        /// Zeroes health and defences, so isDead stays true until new values are set; setting curHp
        /// also raises event 51.
        /// </summary>
        public void Reborn()
        { 
            this.headDef = 0;
            this.bodyDef = 0;
            this.boomDef = 0;
            this.curHp = 0;
            this.maxHp = 0;
        }

        public Vector3 GetPlayerPos()
        {
            // Returns the origin when no controller exists for this owner.
            BasicController player = BasicController.Get(ownerID);
            if (player == null)
                return Vector3.zero;
            return player.position;
        }


        public override string ToString()
        {
            return string.Format("[FightPlayerData: teamName={0}, playerName={1}, curHp={2},maxHp ={3} infKill={4}, LeaveRoom={5}, maxArmor={6}, ac={7}, headDef={8}, bodyDef={9},boomDef={10},InfType={11},survive={12}]",
                                 team, playerName, curHp, maxHp, infKill, this._leaveRoom, maxArmor, ac, headDef, bodyDef, boomDef, InfType, survive);
        }

    }

    /// <summary>
    /// Sorts by raid damage from highest to lowest; equal damage keeps no set order.
    /// </summary>
    public class ComparerPlayerData_RaidDMG : IComparer<FightPlayerData>
    {
        public int Compare(FightPlayerData x, FightPlayerData y)
        {
            if (x.raidDamage > y.raidDamage)
                return -1;
            else if (x.raidDamage < y.raidDamage)
                return 1;
            else
                return 0;
        }
    }
}
