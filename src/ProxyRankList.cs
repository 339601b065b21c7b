/*
 * Keeps client-side leaderboard data in one lazily created ProxyRankList, cached under a string
 * key built from rank, mode, match and score type. A miss in GetRankList or GetPlayerRank starts a
 * network request through NetGetRankList, which sets the wait flag and records the requested mode
 * type. The NetReceive methods later store the results under that recorded mode type, and
 * SetRankList queues a MsgRankListUpdate carrying the key. RankCellData is a fixed table for each
 * rank type listing the mode, match and score types that can be chosen, built once in the
 * ProxyRankList constructor.
 */
using System.Collections.Generic;
using UnityEngine;
using ExitGames.Client.Photon;

public class ProxyRankList : ProxyBase
{
    /// <summary>
    /// Backing field for Instance; End sets it back to null so the next read of Instance builds a
    /// fresh proxy with empty caches.
    /// </summary>
    private static ProxyRankList _instance;

    public static string MSG_ReceiveRankList = "MSG_ReceiveRankList";
	public static string MSG_ReceivePlayerRank = "MSG_ReceivePlayerList";

	/// <summary>
	/// Cached leaderboards keyed by GetKey; SetRankList never stores a null list, so a null from
	/// TryGetValue always means a miss.
	/// </summary>
	Dictionary<string, List<DataRank>> _dicRankList;
    /// <summary>
    /// One selector table for each of the five rank types added in the constructor; ClearData
    /// leaves it in place.
    /// </summary>
    Dictionary<E_RANKTYPE, RankCellData> _dicRankCellData;
    /// <summary>
    /// The local player's own rank entry for each GetKey key, filled by SetPlayerRank.
    /// </summary>
    Dictionary<string, DataRank> _dicPlayerRank = null;
    
    /// <summary>
    /// Created on first read, so every caller shares one proxy until End clears it.
    /// </summary>
    public static ProxyRankList Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ProxyRankList();
            }
            return _instance;
        }
        set { _instance = value; }
    }

    public override void End()
    {
        base.End();
        // Goes through the property setter, so the next read of Instance makes a new object
        // instead of returning this ended one.
        Instance = null;
    }

    public ProxyRankList():base(ProxyType.ProxyRankList)
    {
        _dicRankList = new Dictionary<string, List<DataRank>>();
        _dicRankCellData = new Dictionary<E_RANKTYPE, RankCellData>();
        _dicPlayerRank = new Dictionary<string, DataRank>();

        // Only these five rank types have a table, so GetRankCellData throws KeyNotFoundException
        // for any other E_RANKTYPE value.
        _dicRankCellData.Add(E_RANKTYPE.DAYS, new RankCellData(E_RANKTYPE.DAYS));
        _dicRankCellData.Add(E_RANKTYPE.GRID, new RankCellData(E_RANKTYPE.GRID));
        _dicRankCellData.Add(E_RANKTYPE.SPORTS, new RankCellData(E_RANKTYPE.SPORTS));
        _dicRankCellData.Add(E_RANKTYPE.GUILD, new RankCellData(E_RANKTYPE.GUILD));
        _dicRankCellData.Add(E_RANKTYPE.CONSUME, new RankCellData(E_RANKTYPE.CONSUME));
    }

    public Dictionary<string, List<DataRank>> DicRankList
    {
        get { return _dicRankList; }
    }
	public Dictionary<string, DataRank> DicPlayerRank
	{
		get { return _dicPlayerRank; }
	}

    public override void AddListener()
    {

    }

    public override void ReleaseListener()
    {

    }

	/// <summary>
	/// Returns the cached list or null. On null the caller gets nothing yet, and a request is sent
	/// so a later call after NetReceiveRankList can find the list.
	/// </summary>
	public List<DataRank> GetRankList(E_RANKTYPE rankType, E_RANKMODETYPE modeType = default(E_RANKMODETYPE), E_RANKMATCHTYPE matchType = default(E_RANKMATCHTYPE), E_RANKSCORETYPE scoreType = E_RANKSCORETYPE.DEFAULT)
	{
        List<DataRank> getData = null;
		string key = GetKey(rankType, modeType, matchType, scoreType);
		_dicRankList.TryGetValue(key, out getData);
        // An empty cached list counts as a hit and sends no request; only a missing key does.
        if (getData == null)
        {
            NetGetRankList(rankType, modeType, matchType, scoreType);
        }

		return getData;
	}
    /// <summary>
    /// Replaces any list already stored under the same key and then announces the key with message
    /// id 11002.
    /// </summary>
    public void SetRankList(List<DataRank> saveList, E_RANKTYPE rankType, E_RANKMODETYPE modeType = default(E_RANKMODETYPE), E_RANKMATCHTYPE matchType = default(E_RANKMATCHTYPE), E_RANKSCORETYPE scoreType = E_RANKSCORETYPE.DEFAULT)
    {
        // A null list is ignored: nothing is stored and no update message is queued.
        if (saveList == null)
        {
            return;
        }
        string key = GetKey(rankType, modeType, matchType, scoreType);
        // Dictionary.Add throws on a duplicate key, so the old entry is removed first to let a
        // fresh result overwrite it.
        if (_dicRankList.ContainsKey(key))
        {
            _dicRankList.Remove(key);
        }

        _dicRankList.Add(key, saveList);

        // The constructor of MsgRankListUpdate queues itself with MsgSender, so building the
        // object is enough and the local variable is not used again.
        MsgRankListUpdate msgList = new MsgRankListUpdate(key, 11002);
    }

    /// <summary>
    /// Uses the indexer, so an unlisted rank type such as a value outside the five added in the
    /// constructor throws instead of returning null.
    /// </summary>
    public RankCellData GetRankCellData(E_RANKTYPE rankType)
    {
        return _dicRankCellData[rankType];
    }

    /// <summary>
    /// Unlike GetRankList this never returns null: on a miss it builds a placeholder from the local
    /// player's profile and also sends a request.
    /// </summary>
    public DataRank GetPlayerRank(E_RANKTYPE rankType, E_RANKMODETYPE modeType = default(E_RANKMODETYPE), E_RANKMATCHTYPE matchType = default(E_RANKMATCHTYPE), E_RANKSCORETYPE scoreType = E_RANKSCORETYPE.DEFAULT)
    {
        DataRank getData = null;
        string key = GetKey(rankType, modeType, matchType, scoreType);
        _dicPlayerRank.TryGetValue(key, out getData);
        if (getData == null)
        {
			// The placeholder has profile fields and the requested score type but no rank value of
			// its own, and it is not cached, so each miss builds a new one and sends another
			// request.
			DataRank data = new DataRank ();
			data.id = GameProData.Inst ().player.me.playerID;
			data.ScoreType = scoreType; 
			data.name = GameProData.Inst ().player.me.playerName;
			data.level = GameProData.Inst ().player.me.level;
			data.icon = GameProData.Inst ().player.me.icon;
			data.country = GameProData.Inst ().player.me.CountryFlagId;
			data.skin = GameProData.Inst ().player.me.modelId;
            getData = data;

			 // Asks for the whole leaderboard of this combination; the player's entry is expected
			 // back through NetReceivePlayerRank.
			 NetGetRankList(rankType, modeType, matchType, scoreType);
        }

        return getData;
    }
    /// <summary>
    /// Same replace-then-add rule as SetRankList, but no update message is queued.
    /// </summary>
    public void SetPlayerRank(DataRank save, E_RANKTYPE rankType, E_RANKMODETYPE modeType = default(E_RANKMODETYPE), E_RANKMATCHTYPE matchType = default(E_RANKMATCHTYPE), E_RANKSCORETYPE scoreType = E_RANKSCORETYPE.DEFAULT)
    {
        if(save == null)
        {
            return;
        }
        string key = GetKey(rankType, modeType, matchType, scoreType);
        if (_dicPlayerRank.ContainsKey(key))
        {
            _dicPlayerRank.Remove(key);
        }

        _dicPlayerRank.Add(key, save);
    }

    /// <summary>
    /// True from NetGetRankList until NetReceiveRankList; NetReceivePlayerRank does not change it.
    /// </summary>
    private bool waitNetData = false;
    public bool WaitNetData
    {
        get
        {
            return waitNetData;
        }
        set
        {
            waitNetData = value;
        }
    }

    /// <summary>
    /// Empties both result caches so later Get calls miss and send requests again; the RankCellData
    /// tables are kept.
    /// </summary>
    public void ClearData()
    {
        _dicRankList.Clear();
        _dicPlayerRank.Clear();
    }

    /// <summary>
    /// Joins the four enum names with no separator, for example DAYS, SPORTS, MODETR and KILL give
    /// "DAYSSPORTSMODETRKILL".
    /// </summary>
    public string GetKey(E_RANKTYPE rankType, E_RANKMODETYPE modeType, E_RANKMATCHTYPE matchType, E_RANKSCORETYPE scoreType)
    {
        return rankType.ToString() + modeType.ToString() + matchType.ToString() + scoreType.ToString();
    }

    /// <summary>
    /// Mode type of the most recent request, used by the receive methods in place of the mode type
    /// they are passed.
    /// </summary>
    private E_RANKMODETYPE _waitNetModeType;
    public E_RANKMODETYPE WaitNetModeType
    {
        get { return _waitNetModeType; }
        set { _waitNetModeType = value; }
    }

    #region 请求网络获取排行榜信息
    /// <summary>
    /// 请求网络获取排行榜信息
    /// </summary>
    public void NetGetRankList(E_RANKTYPE rankType, E_RANKMODETYPE modeType = default(E_RANKMODETYPE), E_RANKMATCHTYPE matchType = default(E_RANKMATCHTYPE), E_RANKSCORETYPE scoreType = E_RANKSCORETYPE.DEFAULT)
    {
        // Set before the request object is built so callers can see a request is pending.
        waitNetData = true;
        // If a second request starts before the first answer arrives, this is overwritten and the
        // first answer is stored under the second request's mode type.
        _waitNetModeType = modeType;
        // Only DAYS passes the match type; GRID, SPORTS and CONSUME requests carry just the score
        // type. GUILD and any other rank type match no branch, so only the flags are set and no
        // request object is built.
        if(rankType == E_RANKTYPE.DAYS)
        {
            NetSendGetRankListDay t = new NetSendGetRankListDay(matchType, scoreType);
        }
        else if(rankType == E_RANKTYPE.GRID)
        {
            NetSendGetRankListGrid t = new NetSendGetRankListGrid(scoreType);
        }
        else if (rankType == E_RANKTYPE.SPORTS)
        {
            NetSendGetRankListSport t = new NetSendGetRankListSport(scoreType);
        }
        else if (rankType == E_RANKTYPE.CONSUME)
        {
            NetSendGetRankListConsume t = new NetSendGetRankListConsume(scoreType);
        }
       
    }

    /// <summary>
    /// Stores the list under the mode type recorded at request time, so the key matches the one
    /// GetRankList built when it sent the request.
    /// </summary>
    public void NetReceiveRankList(E_RANKTYPE rankType, E_RANKMODETYPE modeType, E_RANKMATCHTYPE matchType, E_RANKSCORETYPE scoreType, List<DataRank> rankList)
    {
        SetRankList(rankList, rankType, _waitNetModeType,matchType, scoreType);
        // Cleared after the list is stored, so a caller that sees false can read the new list at
        // once.
        waitNetData = false;
    }


    /// <summary>
    /// Stores the player's entry the same way as NetReceiveRankList but leaves WaitNetData as it
    /// is.
    /// </summary>
    public void NetReceivePlayerRank(E_RANKTYPE rankType, E_RANKMODETYPE modeType, E_RANKMATCHTYPE matchType, E_RANKSCORETYPE scoreType, DataRank data)
    {
        SetPlayerRank(data, rankType, _waitNetModeType, matchType, scoreType);
    }
    #endregion
}


/// <summary>
/// Selector table for one rank type: the mode types it offers, the match types under each mode, and
/// the score types under each mode and match pair.
/// </summary>
public class RankCellData
{
    public E_RANKTYPE RankType;
    /// <summary>
    /// Filled once by the constructor; GetScoreType and GetMatchType return the stored lists
    /// themselves, so a caller that changes them changes this table.
    /// </summary>
    public List<E_RANKMODETYPE> ModeType;



    /// <summary>
    /// Match types for each mode; GetMatchType falls back to MODEALL for a mode that has no entry.
    /// </summary>
    Dictionary<E_RANKMODETYPE, List<E_RANKMATCHTYPE>> _dicMatchType;
    /// <summary>
    /// Score types keyed by the mode name joined to the match name, for example "SPORTSMODETR".
    /// </summary>
    Dictionary<string, List<E_RANKSCORETYPE>> _dicScoreType;

    /// <summary>
    /// DAYS and GUILD get a separate match and score list for each mode, while every other rank
    /// type gets one mode NONE with the single match MODEALL.
    /// </summary>
    public RankCellData(E_RANKTYPE rankType)
    {
        RankType = rankType;
        switch (RankType)
        {
            case E_RANKTYPE.DAYS:
                ModeType = new List<E_RANKMODETYPE>();
                ModeType.Add(E_RANKMODETYPE.GRID);
                ModeType.Add(E_RANKMODETYPE.SPORTS);
                ModeType.Add(E_RANKMODETYPE.TURNBASED);
                ModeType.Add(E_RANKMODETYPE.SPECIAL);

                _dicMatchType = new Dictionary<E_RANKMODETYPE, List<E_RANKMATCHTYPE>>();

                List<E_RANKMATCHTYPE> _matchTypeSports = new List<E_RANKMATCHTYPE>();
                _matchTypeSports.Add(E_RANKMATCHTYPE.MODETR);
                _matchTypeSports.Add(E_RANKMATCHTYPE.MODEGUIDEATH);
                _matchTypeSports.Add(E_RANKMATCHTYPE.MODEWL);
                _matchTypeSports.Add(E_RANKMATCHTYPE.MODESINGLE);
                _matchTypeSports.Add(E_RANKMATCHTYPE.MODESPORTS);
                _matchTypeSports.Add(E_RANKMATCHTYPE.MODEUAV);
                _matchTypeSports.Add(E_RANKMATCHTYPE.MODESTRONGHOLD);
                _dicMatchType.Add(E_RANKMODETYPE.SPORTS, _matchTypeSports);

                List<E_RANKMATCHTYPE> _matchTypeTurnbased = new List<E_RANKMATCHTYPE>();
                _matchTypeTurnbased.Add(E_RANKMATCHTYPE.MODETRB);
                _matchTypeTurnbased.Add(E_RANKMATCHTYPE.MODEINF);
				_matchTypeTurnbased.Add(E_RANKMATCHTYPE.MODEEXPLOSION);
                _dicMatchType.Add(E_RANKMODETYPE.TURNBASED, _matchTypeTurnbased);

                List<E_RANKMATCHTYPE> _matchTypeGrid = new List<E_RANKMATCHTYPE>();
                _matchTypeGrid.Add(E_RANKMATCHTYPE.GRID_MODETR);
                _matchTypeGrid.Add(E_RANKMATCHTYPE.GRID_MODETRB);
                _dicMatchType.Add(E_RANKMODETYPE.GRID, _matchTypeGrid);

                List<E_RANKMATCHTYPE> _matchTypeSpecial = new List<E_RANKMATCHTYPE>();
				_matchTypeSpecial.Add(E_RANKMATCHTYPE.MODESN);
				_matchTypeSpecial.Add(E_RANKMATCHTYPE.MODESA);
                _matchTypeSpecial.Add(E_RANKMATCHTYPE.MODEGR);
                _matchTypeSpecial.Add(E_RANKMATCHTYPE.MODEPIS);
                _matchTypeSpecial.Add(E_RANKMATCHTYPE.MODESHOOTING);
                _matchTypeSpecial.Add(E_RANKMATCHTYPE.MODEDOUBLETAP);
                _dicMatchType.Add(E_RANKMODETYPE.SPECIAL, _matchTypeSpecial);

                // Each InitScoreList call adds a key; a repeated mode and match pair would make
                // Dictionary.Add throw.
                _dicScoreType = new Dictionary<string, List<E_RANKSCORETYPE>>();
                //常规
                InitScoreList(_dicScoreType, E_RANKMODETYPE.GRID, E_RANKMATCHTYPE.GRID_MODETR, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.HEADSHOT);
                InitScoreList(_dicScoreType, E_RANKMODETYPE.GRID, E_RANKMATCHTYPE.GRID_MODETRB, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.HEADSHOT);
                InitScoreList(_dicScoreType, E_RANKMODETYPE.GRID, E_RANKMATCHTYPE.MODETRB, E_RANKSCORETYPE.SCORE);
                //竞技
                InitScoreList(_dicScoreType, E_RANKMODETYPE.SPORTS, E_RANKMATCHTYPE.MODETR, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.HEADSHOT);
                InitScoreList(_dicScoreType, E_RANKMODETYPE.SPORTS, E_RANKMATCHTYPE.MODEGUIDEATH, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.HEADSHOT);
                InitScoreList(_dicScoreType, E_RANKMODETYPE.SPORTS, E_RANKMATCHTYPE.MODEWL, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.HEADSHOT);
                InitScoreList(_dicScoreType, E_RANKMODETYPE.SPORTS, E_RANKMATCHTYPE.MODESINGLE, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.HEADSHOT);
                InitScoreList(_dicScoreType, E_RANKMODETYPE.SPORTS, E_RANKMATCHTYPE.MODESPORTS, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.HEADSHOT);
                InitScoreList(_dicScoreType, E_RANKMODETYPE.SPORTS, E_RANKMATCHTYPE.MODEUAV, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.HEADSHOT);
                InitScoreList(_dicScoreType, E_RANKMODETYPE.SPORTS, E_RANKMATCHTYPE.MODESTRONGHOLD, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.HEADSHOT);
                //特殊
                InitScoreList(_dicScoreType, E_RANKMODETYPE.SPECIAL, E_RANKMATCHTYPE.MODESN, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.HEADSHOT);
                // A DEFAULT in the list ends it, so this entry keeps only KILL and KDRATIO.
                InitScoreList(_dicScoreType, E_RANKMODETYPE.SPECIAL, E_RANKMATCHTYPE.MODESA, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.DEFAULT);
                InitScoreList(_dicScoreType, E_RANKMODETYPE.SPECIAL, E_RANKMATCHTYPE.MODEGR, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.DEFAULT);
                InitScoreList(_dicScoreType, E_RANKMODETYPE.SPECIAL, E_RANKMATCHTYPE.MODEPIS, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.HEADSHOT);
                InitScoreList(_dicScoreType, E_RANKMODETYPE.SPECIAL, E_RANKMATCHTYPE.MODESHOOTING, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.HEADSHOT);
                InitScoreList(_dicScoreType, E_RANKMODETYPE.SPECIAL, E_RANKMATCHTYPE.MODEDOUBLETAP, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.HEADSHOT);
                //回合制
                InitScoreList(_dicScoreType, E_RANKMODETYPE.TURNBASED, E_RANKMATCHTYPE.MODETRB, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.DEFAULT);
                InitScoreList(_dicScoreType, E_RANKMODETYPE.TURNBASED, E_RANKMATCHTYPE.MODEINF, E_RANKSCORETYPE.ONEROUNDKILL, E_RANKSCORETYPE.TOTALKILL, E_RANKSCORETYPE.SCORE);
				InitScoreList(_dicScoreType, E_RANKMODETYPE.TURNBASED, E_RANKMATCHTYPE.MODEEXPLOSION, E_RANKSCORETYPE.KILL, E_RANKSCORETYPE.KDRATIO, E_RANKSCORETYPE.DEFAULT);
                break;
            // Guild boards have one mode with two match types, each scored by GUILD only.
            case E_RANKTYPE.GUILD:
                ModeType = new List<E_RANKMODETYPE>();
                ModeType.Add(E_RANKMODETYPE.GUILD);

                List<E_RANKMATCHTYPE> _matchTypeGuild = new List<E_RANKMATCHTYPE>();
                _matchTypeGuild.Add(E_RANKMATCHTYPE.GUILD_GVG);
                _matchTypeGuild.Add(E_RANKMATCHTYPE.GUILD_GVG_INTERNATION);

                _dicMatchType = new Dictionary<E_RANKMODETYPE, List<E_RANKMATCHTYPE>>();
                _dicMatchType.Add(E_RANKMODETYPE.GUILD, _matchTypeGuild);

                _dicScoreType = new Dictionary<string, List<E_RANKSCORETYPE>>();
                InitScoreList(_dicScoreType, E_RANKMODETYPE.GUILD, E_RANKMATCHTYPE.GUILD_GVG, E_RANKSCORETYPE.GUILD);
                InitScoreList(_dicScoreType, E_RANKMODETYPE.GUILD, E_RANKMATCHTYPE.GUILD_GVG_INTERNATION, E_RANKSCORETYPE.GUILD);
                break;
            // Also handles GRID, SPORTS and CONSUME, and any rank type with no case of its own.
            default:
                ModeType = new List<E_RANKMODETYPE>();
                ModeType.Add(E_RANKMODETYPE.NONE);

                _dicMatchType = new Dictionary<E_RANKMODETYPE, List<E_RANKMATCHTYPE>>();
                List<E_RANKMATCHTYPE> _matchTypePublic = new List<E_RANKMATCHTYPE>();
                _matchTypePublic.Add(E_RANKMATCHTYPE.MODEALL);
                _dicMatchType.Add(E_RANKMODETYPE.NONE, _matchTypePublic);

                _dicScoreType = new Dictionary<string, List<E_RANKSCORETYPE>>();
                List<E_RANKSCORETYPE> typePublic = new List<E_RANKSCORETYPE>();
                // Same key form that GetScoreType builds for rank types other than DAYS and GUILD,
                // here "NONEMODEALL".
                string keyPublic = E_RANKMODETYPE.NONE.ToString() + E_RANKMATCHTYPE.MODEALL.ToString();
                // A rank type with no case here adds no score list, so GetScoreType falls back to
                // a list holding only SCORE.
                switch(RankType)
                {
                    case E_RANKTYPE.GRID:
                        typePublic.Add(E_RANKSCORETYPE.SEASON);
                        typePublic.Add(E_RANKSCORETYPE.PRE_SEASON);
                        typePublic.Add(E_RANKSCORETYPE.FIRSTTWOSEASON);
                        _dicScoreType.Add(keyPublic, typePublic);
                        break;
                    case E_RANKTYPE.SPORTS:
                        typePublic.Add(E_RANKSCORETYPE.KILL);
                        typePublic.Add(E_RANKSCORETYPE.KDRATIO);
                        typePublic.Add(E_RANKSCORETYPE.HEADSHOT);
                        _dicScoreType.Add(keyPublic, typePublic);
                        break;
					case E_RANKTYPE.CONSUME:
						typePublic.Add(E_RANKSCORETYPE.SUPERWEAPON);
						typePublic.Add(E_RANKSCORETYPE.MONTH_CONSUME);
						typePublic.Add(E_RANKSCORETYPE.WEEK_CONSUME);
						_dicScoreType.Add(keyPublic, typePublic);
						break;
                }
                break;
        }
    }

    public Dictionary<E_RANKMODETYPE, List<E_RANKMATCHTYPE>> DicMatchType
    {
        get { return _dicMatchType; }
        set { _dicMatchType = value; }
    }

    /// <summary>
    /// Returns a new one-item list holding MODEALL for any mode not in the table, so the result is
    /// never null.
    /// </summary>
    public List<E_RANKMATCHTYPE> GetMatchType(E_RANKMODETYPE modeType)
    {
        List<E_RANKMATCHTYPE> getData = null;
        _dicMatchType.TryGetValue(modeType, out getData);
		if (getData == null) {
			getData = new List<E_RANKMATCHTYPE>();
			getData.Add(E_RANKMATCHTYPE.MODEALL);
		}
        return getData;
    }

    /// <summary>
    /// DAYS and GUILD look up by mode and match; all other rank types ignore both arguments and
    /// read the single shared entry.
    /// </summary>
    public List<E_RANKSCORETYPE> GetScoreType(E_RANKMODETYPE modeType, E_RANKMATCHTYPE matchType)
    {
        List<E_RANKSCORETYPE> getData = null;

        // For example DAYS with TURNBASED and MODEINF reads the key "TURNBASEDMODEINF" and returns
        // ONEROUNDKILL, TOTALKILL and SCORE.
        if (RankType == E_RANKTYPE.DAYS || RankType == E_RANKTYPE.GUILD)
        {
            string key = modeType.ToString() + matchType.ToString();
            _dicScoreType.TryGetValue(key, out getData);
        }
        else if (RankType == E_RANKTYPE.GRID || RankType == E_RANKTYPE.SPORTS)
        {
            string key = E_RANKMODETYPE.NONE.ToString() + E_RANKMATCHTYPE.MODEALL.ToString();
            _dicScoreType.TryGetValue(key, out getData);
        }
        else
        {
            string key = E_RANKMODETYPE.NONE.ToString() + E_RANKMATCHTYPE.MODEALL.ToString();
            _dicScoreType.TryGetValue(key, out getData); 
        }
        // Covers a missing key; a stored empty list is returned as it is.
        if (getData == null)
        {
            getData = new List<E_RANKSCORETYPE>();
            getData.Add(E_RANKSCORETYPE.SCORE);
        }
        return getData;
    }

    /// <summary>
    /// Records up to three score types for one mode and match pair, keeping their order and
    /// stopping at the first DEFAULT.
    /// </summary>
    static void InitScoreList(Dictionary<string, List<E_RANKSCORETYPE>> saveDic, E_RANKMODETYPE modeType, E_RANKMATCHTYPE matchType, E_RANKSCORETYPE scoreTypeA = E_RANKSCORETYPE.DEFAULT, E_RANKSCORETYPE scoreTypeB = E_RANKSCORETYPE.DEFAULT, E_RANKSCORETYPE scoreTypeC = E_RANKSCORETYPE.DEFAULT)
    {
        if (saveDic == null)
        {
            return;
        }
        string key = modeType.ToString() + matchType.ToString();
        List<E_RANKSCORETYPE> save = new List<E_RANKSCORETYPE>();
        // Nested checks make the list a prefix: KILL, DEFAULT, HEADSHOT gives only KILL, and a
        // DEFAULT first argument gives an empty list.
        if (scoreTypeA != E_RANKSCORETYPE.DEFAULT)
        {
            save.Add(scoreTypeA);
            if (scoreTypeB != E_RANKSCORETYPE.DEFAULT)
            {
                save.Add(scoreTypeB);
                if (scoreTypeC != E_RANKSCORETYPE.DEFAULT)
                {
                    save.Add(scoreTypeC);
                }
            }
        }
        // Throws ArgumentException if this mode and match pair was already added to the
        // dictionary.
        saveDic.Add(key, save);
    }
}

/// <summary>
/// Carries the GetKey string of the leaderboard that was just stored in ProxyRankList.
/// </summary>
public class MsgRankListUpdate : MsgBase
{
    public string Key;

	public MsgRankListUpdate(string key,ushort msgid):base(msgid)
	{
        Key = key;
		// Queues itself as soon as Key is set, so building the message is all a sender needs to
		// do.
		MsgSender.Instance.AddMsg(this);
	}
}
