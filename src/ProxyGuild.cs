/*
 * Holds the client's copy of guild state and turns each server message into a refresh for the
 * guild windows. AddListener subscribes one handler per message id, keyed by the id's decimal
 * string. Each handler casts the message, returns if the cast fails, updates the lists here, then
 * broadcasts a WinTeamMsg key, usually with the data. The windows read the same lists back through
 * the query methods. The static emblem helpers pack six parts into one int and unpack them. One
 * instance is shared through Instance until End clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Broadcast;

/// <summary>
/// Keeps the guild data from the server (my guild, its members, notice, join requests and log,
/// the guild lists) for the guild windows, raising their WinTeamMsg refresh as each arrives, and
/// the emblem packing they share.
/// </summary>
public class ProxyGuild : ProxyBase
{
	#region 枚举
	/// <summary>
	/// UnAble is another name for NotJoin; both are 2, so they compare equal and a switch cannot
	/// list both.
	/// </summary>
	public enum GuildJoinAble
	{
		CheckJoin = 0,
		ValueJoin = 1,
		NotJoin = 2,
		UnAble = NotJoin,
	}

	public enum GuildJoinTerm
	{
		None = 0,
		Level = 1,
	}

	/// <summary>
	/// Join states as the guild list names them.
	/// </summary>
	public static class GuildJoinType
	{
		/// <summary>
		/// NoJoin is GuildJoinAble.NotJoin, value 2, not a new value.
		/// </summary>
		public const GuildJoinAble NoJoin = GuildJoinAble.NotJoin;
	}

	/// <summary>
	/// The parts of a guild emblem; the numbers are its slots in GetIconData.
	/// </summary>
	public enum GuildIcon
	{
		/// <summary>
		/// Slot 3 has no name here, so GetIconData's fourth entry is read by number only; MidColor
		/// and TopColor are slots 4 and 5.
		/// </summary>
		Bottom = 0,
		Middle = 1,
		Top = 2,
		MidColor = 4,
		TopColor = 5,
	}

	public enum GuildMemberSortType
	{
		/// <summary>
		/// Job is also what SortMemberByType uses for any value it does not list.
		/// </summary>
		Job = 0,
		ALive = 1,
		Level = 2,
		Contribution = 3,
	}
	#endregion

	#region 静态数据
	/// <summary>
	/// Message ids as TcpReceive dispatches them.
	/// </summary>
	public const UInt16 MSG_TEAM_NOTICE_UPDATE = 3002;
	/// <summary>
	/// Each id is turned into its decimal string, such as "3004", to key BroadcastMsg.
	/// </summary>
	public const UInt16 MSG_TEAM_DATA = 3004;
	public const UInt16 MSG_TEAM_CLEAR = 3006;
	public const UInt16 MSG_GUILD_SEARCH = 3012;
	public const UInt16 MSG_GUILD_RECOMMEND = 3014;
	public const UInt16 MSG_GUILD_ACTIVE_RANK = 3016;
	public const UInt16 MSG_TEAM_MEMBER_JOIN_REQ = 3022;
	public const UInt16 MSG_TEAM_MEMBER_JOIN_REMOVE = 3024;
	public const UInt16 MSG_TEAM_HAS_REQ_ADD = 3032;
	public const UInt16 MSG_TEAM_HAS_REQ_REMOVE = 3034;
	public const UInt16 MSG_TEAM_MEMBER_CLEAR = 3042;
	public const UInt16 MSG_TEAM_MEMBER_DATA = 3044;
	public const UInt16 MSG_TEAM_MEMBER_REMOVE = 3046;
	public const UInt16 MSG_GUILD_LOG_BOOK = 3322;

	/// <summary>
	/// Player levels a guild may ask for.
	/// </summary>
	public static int[] JoinLevelValue = new int[] { 10, 20, 30, 40, 50 };

	/// <summary>
	/// Tabard table ids of the emblem backgrounds and symbols, by their place in the editor.
	/// </summary>
	public static int[] BottomIcon = new int[] { 1, 2, 3, 4, 5, 6 };
	/// <summary>
	/// GetIconString uses this array for every part other than Bottom.
	/// </summary>
	public static int[] MidTopIcon = new int[] { 1, 2, 3, 4, 5, 6 };

	/// <summary>
	/// Eight colours, which GetIconColor indexes 0 to 7. A five-bit emblem part can hold up to 31,
	/// and any index past 7 falls back to white there.
	/// </summary>
	public static Color[] IconColor = new Color[]
	{
		Color.white,
		Color.red,
		new Color(1f, 0.5f, 0f),
		Color.yellow,
		Color.green,
		Color.cyan,
		Color.blue,
		Color.magenta,
	};

	/// <summary>
	/// Five bits per part gives each part a range of 0 to 31. Six slots use 30 bits, so a packed id
	/// never reaches the sign bit of an int.
	/// </summary>
	private const int ICON_BITS = 5;
	private const int ICON_SLOTS = 6;
	#endregion

	#region 字段
	private static ProxyGuild _instance;

	/// <summary>
	/// Starts as an empty GuildData. GuildId 0 means the player has no guild, which OnTeamData and
	/// OnTeamClear test.
	/// </summary>
	public GuildData MyGuildData = new GuildData();
	public List<MsgTeamMemberData> MyTeamMemberDatas = new List<MsgTeamMemberData>();
	public string MyTeamNotice = string.Empty;
	public List<MsgTeamMemberJoinReq> MsgTeamMemberJoinReqList = new List<MsgTeamMemberJoinReq>();
	public List<GuildLogBook> MyGuildLogBook = new List<GuildLogBook>();
	/// <summary>
	/// Kept in the order the ranking arrives. GetGuildRank reads a guild's place from its index, so
	/// re-sorting this list changes the ranks it reports.
	/// </summary>
	public List<GuildData> AllTeamDatas = new List<GuildData>();
	public List<GuildData> GuildRecommend = new List<GuildData>();
	public List<GuildData> GuildSearch = new List<GuildData>();
	/// <summary>
	/// Guilds this player asked to join.
	/// </summary>
	public List<int> HasReqJoinTeamList = new List<int>();
	public int ServerGuildCount;
	public bool UnReadChat;
	/// <summary>
	/// The emblem a new guild starts with.
	/// </summary>
	public int DefaultIcon = GetIconId(new int[] { 0, 0, 0, 0, 0, 0 });
	#endregion

	public ProxyGuild()
		: base(ProxyType.ProxyTeam)
	{
	}

	/// <summary>
	/// Creates the proxy on first read. After End sets it to null, the next read makes a fresh one
	/// with empty lists.
	/// </summary>
	public static ProxyGuild Instance
	{
		get
		{
			if (_instance == null)
				_instance = new ProxyGuild();
			return _instance;
		}
		set { _instance = value; }
	}

	/// <summary>
	/// Base cleanup runs first, then the shared instance is dropped so later readers get a new
	/// proxy instead of this one's data.
	/// </summary>
	public override void End()
	{
		base.End();
		Instance = null;
	}

	/// <summary>
	/// Every key added here is removed in ReleaseListener with the same handler. A new message must
	/// be added to both, or its handler stays subscribed after release.
	/// </summary>
	public override void AddListener()
	{
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_TEAM_DATA.ToString(), OnTeamData);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_TEAM_CLEAR.ToString(), OnTeamClear);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_TEAM_NOTICE_UPDATE.ToString(), OnTeamNoticeUpdate);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_TEAM_MEMBER_DATA.ToString(), OnTeamMemberData);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_TEAM_MEMBER_REMOVE.ToString(), OnTeamMemberRemove);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_TEAM_MEMBER_CLEAR.ToString(), OnTeamMemberClear);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_TEAM_MEMBER_JOIN_REQ.ToString(), OnTeamMemberJoinReq);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_TEAM_MEMBER_JOIN_REMOVE.ToString(), OnTeamMemberJoinRemove);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_TEAM_HAS_REQ_ADD.ToString(), OnTeamHasReqAdd);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_TEAM_HAS_REQ_REMOVE.ToString(), OnTeamHasReqRemove);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_GUILD_ACTIVE_RANK.ToString(), OnGuildActiveRank);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_GUILD_RECOMMEND.ToString(), OnGuildRecommend);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_GUILD_SEARCH.ToString(), OnGuildSearch);
		BroadcastMsg.Instance.AddListener<MsgBase>(MSG_GUILD_LOG_BOOK.ToString(), OnGuildLogBook);
	}

	public override void ReleaseListener()
	{
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_TEAM_DATA.ToString(), OnTeamData);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_TEAM_CLEAR.ToString(), OnTeamClear);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_TEAM_NOTICE_UPDATE.ToString(), OnTeamNoticeUpdate);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_TEAM_MEMBER_DATA.ToString(), OnTeamMemberData);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_TEAM_MEMBER_REMOVE.ToString(), OnTeamMemberRemove);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_TEAM_MEMBER_CLEAR.ToString(), OnTeamMemberClear);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_TEAM_MEMBER_JOIN_REQ.ToString(), OnTeamMemberJoinReq);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_TEAM_MEMBER_JOIN_REMOVE.ToString(), OnTeamMemberJoinRemove);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_TEAM_HAS_REQ_ADD.ToString(), OnTeamHasReqAdd);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_TEAM_HAS_REQ_REMOVE.ToString(), OnTeamHasReqRemove);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_GUILD_ACTIVE_RANK.ToString(), OnGuildActiveRank);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_GUILD_RECOMMEND.ToString(), OnGuildRecommend);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_GUILD_SEARCH.ToString(), OnGuildSearch);
		BroadcastMsg.Instance.ReleaseListener<MsgBase>(MSG_GUILD_LOG_BOOK.ToString(), OnGuildLogBook);
	}

	#region 消息
	void OnTeamData(MsgBase msg)
	{
		MsgTeamData data = msg as MsgTeamData;
		if (data == null) return;
		// The guild state is read before the data is replaced so the button-state broadcast fires
		// only on a change: 0 to 1234 sends true, 1234 to 0 sends false, and 1234 to 1234 sends
		// nothing. A null statement becomes the empty string.
		bool hadGuild = MyGuildData.GuildId != 0;
		MyGuildData = new GuildData(data);
		MyTeamNotice = MyGuildData.StateMent ?? string.Empty;
		if (hadGuild != (MyGuildData.GuildId != 0))
			BroadcastMsg.Instance.Broadcast<bool>(WinTeamMsg.UpdateTeamBtnState.ToString(), MyGuildData.GuildId != 0);
		BroadcastMsg.Instance.Broadcast<GuildData>(WinTeamMsg.UpdateMyTeamInfo.ToString(), MyGuildData);
		BroadcastMsg.Instance.Broadcast<GuildData>(WinTeamMsg.UpdateGuildData.ToString(), MyGuildData);
		BroadcastMsg.Instance.Broadcast<GuildData>(WinTeamMsg.UpdateOneTeamData.ToString(), MyGuildData);
		BroadcastMsg.Instance.Broadcast<string>(WinTeamMsg.UpdateNoticePanel.ToString(), MyTeamNotice);
	}

	void OnTeamClear(MsgBase msg)
	{
		// Empties my guild, members, requests, log and notice, then broadcasts the same list
		// objects now empty, so windows holding them see them empty too. The button state goes out
		// only if a guild was held.
		bool hadGuild = MyGuildData.GuildId != 0;
		MyGuildData = new GuildData();
		MyTeamMemberDatas.Clear();
		MsgTeamMemberJoinReqList.Clear();
		MyGuildLogBook.Clear();
		MyTeamNotice = string.Empty;
		if (hadGuild)
			BroadcastMsg.Instance.Broadcast<bool>(WinTeamMsg.UpdateTeamBtnState.ToString(), false);
		BroadcastMsg.Instance.Broadcast<List<MsgTeamMemberData>>(WinTeamMsg.UpdateMyTeamMembers.ToString(), MyTeamMemberDatas);
		BroadcastMsg.Instance.Broadcast<List<MsgTeamMemberJoinReq>>(WinTeamMsg.UpdateCheckJoinPanel.ToString(), MsgTeamMemberJoinReqList);
	}

	void OnTeamNoticeUpdate(MsgBase msg)
	{
		MsgTeamNoticeUpdate data = msg as MsgTeamNoticeUpdate;
		if (data == null) return;
		// The notice is written to both MyTeamNotice and MyGuildData.StateMent so the two stay
		// equal, as OnTeamData sets them.
		MyTeamNotice = data.Notice;
		MyGuildData.StateMent = data.Notice;
		BroadcastMsg.Instance.Broadcast<string>(WinTeamMsg.UpdateNoticePanel.ToString(), MyTeamNotice);
	}

	/// <summary>
	/// A member's data replaces the one kept for the same player.
	/// </summary>
	void OnTeamMemberData(MsgBase msg)
	{
		MsgTeamMemberData data = msg as MsgTeamMemberData;
		if (data == null) return;
		// The name is normalised before storing, so every later reader gets the converted form.
		data.NickName = GameStaticData.GetNormalName(data.NickName);
		int index = -1;
		for (int i = 0; i < MyTeamMemberDatas.Count; i++)
		{
			if (MyTeamMemberDatas[i].UserId == data.UserId)
			{
				// Replacing in place keeps the member's position in the list; an unknown id is
				// appended at the end.
				MyTeamMemberDatas[i] = data;
				index = i;
				break;
			}
		}
		if (index < 0)
			MyTeamMemberDatas.Add(data);
		if (data.UserId == GameProData.Inst().player.me.playerID)
			BroadcastMsg.Instance.Broadcast<MsgTeamMemberData>(WinTeamMsg.UpdateMyMemberData.ToString(), data);
		BroadcastMsg.Instance.Broadcast(WinTeamMsg.UpdateMemberLimitCount.ToString());
		// A replaced member refreshes one row, while a new one sends GuildAddMember instead. The
		// count refresh above goes out in both cases.
		if (index >= 0)
			BroadcastMsg.Instance.Broadcast<MsgTeamMemberData>(WinTeamMsg.UpdateMyTeamOneMember.ToString(), data);
		else
			BroadcastMsg.Instance.Broadcast(WinTeamMsg.GuildAddMember.ToString());
	}

	void OnTeamMemberRemove(MsgBase msg)
	{
		MsgTeamMemberRemove data = msg as MsgTeamMemberRemove;
		if (data == null) return;
		// RemoveAll drops every row with that id. An id not in the list removes nothing, yet the
		// count and the list are still broadcast.
		MyTeamMemberDatas.RemoveAll(m => m.UserId == data.UserId);
		BroadcastMsg.Instance.Broadcast(WinTeamMsg.UpdateMemberLimitCount.ToString());
		BroadcastMsg.Instance.Broadcast<List<MsgTeamMemberData>>(WinTeamMsg.UpdateMyTeamMembers.ToString(), MyTeamMemberDatas);
	}

	void OnTeamMemberClear(MsgBase msg)
	{
		MyTeamMemberDatas.Clear();
		BroadcastMsg.Instance.Broadcast<List<MsgTeamMemberData>>(WinTeamMsg.UpdateMyTeamMembers.ToString(), MyTeamMemberDatas);
	}

	void OnTeamMemberJoinReq(MsgBase msg)
	{
		MsgTeamMemberJoinReq data = msg as MsgTeamMemberJoinReq;
		if (data == null) return;
		data.NickName = GameStaticData.GetNormalName(data.NickName);
		// Removing the user's earlier request first keeps one request per user, and a repeated
		// request moves to the end of the list.
		MsgTeamMemberJoinReqList.RemoveAll(m => m.UserId == data.UserId);
		MsgTeamMemberJoinReqList.Add(data);
		BroadcastMsg.Instance.Broadcast<List<MsgTeamMemberJoinReq>>(WinTeamMsg.UpdateCheckJoinPanel.ToString(), MsgTeamMemberJoinReqList);
	}

	void OnTeamMemberJoinRemove(MsgBase msg)
	{
		MsgTeamMemberJoinRemove data = msg as MsgTeamMemberJoinRemove;
		if (data == null) return;
		// The request is found before removal so the removed object itself can be broadcast.
		// Nothing is sent when the user had no request.
		MsgTeamMemberJoinReq removed = MsgTeamMemberJoinReqList.Find(m => m.UserId == data.UserId);
		MsgTeamMemberJoinReqList.RemoveAll(m => m.UserId == data.UserId);
		if (removed != null)
			BroadcastMsg.Instance.Broadcast<MsgTeamMemberJoinReq>(WinTeamMsg.RemoveTeamCheckJoinPanelItem.ToString(), removed);
	}

	void OnTeamHasReqAdd(MsgBase msg)
	{
		MsgTeamHasReqTeamAdd data = msg as MsgTeamHasReqTeamAdd;
		if (data == null) return;
		// Contains keeps each team id once, so the single Remove in OnTeamHasReqRemove clears it
		// fully.
		if (!HasReqJoinTeamList.Contains(data.TeamId))
			HasReqJoinTeamList.Add(data.TeamId);
		BroadcastMsg.Instance.Broadcast<List<int>>(WinTeamMsg.UpdateHasReqTeamInfo.ToString(), HasReqJoinTeamList);
	}

	void OnTeamHasReqRemove(MsgBase msg)
	{
		MsgTeamHasReqTeamRemove data = msg as MsgTeamHasReqTeamRemove;
		if (data == null) return;
		HasReqJoinTeamList.Remove(data.TeamId);
		BroadcastMsg.Instance.Broadcast<List<int>>(WinTeamMsg.UpdateHasReqTeamInfo.ToString(), HasReqJoinTeamList);
	}

	void OnGuildActiveRank(MsgBase msg)
	{
		MsgGuildActiveRank data = msg as MsgGuildActiveRank;
		// A null list leaves the previous ranking in place. Otherwise the list is copied, so later
		// changes to the message's list do not reach AllTeamDatas.
		if (data == null || data.GuildList == null) return;
		AllTeamDatas = new List<GuildData>(data.GuildList);
		BroadcastMsg.Instance.Broadcast<List<GuildData>>(WinTeamMsg.UpdateTeamDatas.ToString(), AllTeamDatas);
	}

	void OnGuildRecommend(MsgBase msg)
	{
		MsgGuildRecommend data = msg as MsgGuildRecommend;
		if (data == null) return;
		// A missing list becomes an empty one, so this handler never stores null.
		GuildRecommend = data.guilds == null ? new List<GuildData>() : new List<GuildData>(data.guilds);
		BroadcastMsg.Instance.Broadcast(WinTeamMsg.UpdateGuildRecommend.ToString());
	}

	void OnGuildSearch(MsgBase msg)
	{
		MsgGuildSearch data = msg as MsgGuildSearch;
		if (data == null) return;
		// The same null handling as for the recommend list.
		GuildSearch = data.guilds == null ? new List<GuildData>() : new List<GuildData>(data.guilds);
		BroadcastMsg.Instance.Broadcast(WinTeamMsg.UpdateGuildSearch.ToString());
	}

	void OnGuildLogBook(MsgBase msg)
	{
		MsgGuildLogBook data = msg as MsgGuildLogBook;
		if (data == null) return;
		// Replaces the whole log with a copy. The broadcast carries no data, so windows read
		// MyGuildLogBook.
		MyGuildLogBook = new List<GuildLogBook>(data.LogBookList);
		BroadcastMsg.Instance.Broadcast(WinTeamMsg.UpdateGuildLogBook.ToString());
	}
	#endregion

	#region 查询
	public MsgTeamMemberData GetGuildMemberData(int userId)
	{
		for (int i = 0; i < MyTeamMemberDatas.Count; i++)
		{
			if (MyTeamMemberDatas[i].UserId == userId)
				return MyTeamMemberDatas[i];
		}
		return null;
	}

	/// <summary>
	/// A guild member seen as a friend entry, for the invite lists; null when not a member.
	/// </summary>
	public FriendData GetDataByGuildMemberId(int userId)
	{
		MsgTeamMemberData member = GetGuildMemberData(userId);
		if (member == null) return null;
		FriendData data = new FriendData();
		data.friendId = member.UserId;
		data.name = member.NickName;
		data.level = member.Level;
		data.vipLevel = member.VipLevel;
		data.icon = member.icon;
		data.isOnline = member.bOnline;
		data.countryId = member.countryId;
		data.uavid = member.uavid;
		data.uavLv = member.uavLv;
		// unionId is my own guild's id, since every member looked up here belongs to it.
		data.unionId = MyGuildData.GuildId;
		return data;
	}

	/// <summary>
	/// A guild by id from what the server sent; an empty guild (GuildId 0) when it is unknown.
	/// </summary>
	public GuildData FindTeamData(int guildId)
	{
		// Id 0 goes straight to an empty guild, so it never matches an empty entry. The search
		// order is my guild, the ranking, the recommendations, then the search results, and the
		// first match wins.
		if (guildId != 0)
		{
			if (MyGuildData.GuildId == guildId) return MyGuildData;
			GuildData data = AllTeamDatas.Find(g => g.GuildId == guildId);
			if (data == null) data = GuildRecommend.Find(g => g.GuildId == guildId);
			if (data == null) data = GuildSearch.Find(g => g.GuildId == guildId);
			if (data != null) return data;
		}
		// A new object is made on each call, so changes to an unknown guild's result are not kept.
		return new GuildData();
	}

	/// <summary>
	/// The place of a guild in the active ranking, from 1; empty when it is not ranked.
	/// </summary>
	public string GetGuildRank(int guildId)
	{
		int index = AllTeamDatas.FindIndex(g => g.GuildId == guildId);
		// Index 0 gives "1", because the list order is the rank.
		return index < 0 ? string.Empty : (index + 1).ToString();
	}

	public int GetMyTeamJobCount(TeamJobType job)
	{
		int count = 0;
		for (int i = 0; i < MyTeamMemberDatas.Count; i++)
		{
			if (MyTeamMemberDatas[i].JobId == (int)job)
				count++;
		}
		return count;
	}

	public int GetGuildMemberOnlineCount()
	{
		int count = 0;
		for (int i = 0; i < MyTeamMemberDatas.Count; i++)
		{
			if (MyTeamMemberDatas[i].bOnline != 0)
				count++;
		}
		return count;
	}

	public Color GetIconColor(int id)
	{
		if (id < 0 || id >= IconColor.Length) return Color.white;
		return IconColor[id];
	}

	public static string GetMemberCount(int cur, int max)
	{
		// For example, 12 and 30 give "12/30".
		return string.Format("{0}/{1}", cur, max);
	}

	/// <summary>
	/// The level sprite of a guild, from the corpsinfo table.
	/// </summary>
	public static string GetSprLevel(int level)
	{
		// Returns empty when the table is not loaded or has no row for the level.
		if (XmlsManager.Inst.corpsinfo != null)
		{
			Corpsinfo info = XmlsManager.Inst.corpsinfo.GetGuildLevelData(level);
			if (info != null) return info.show;
		}
		return string.Empty;
	}

	/// <summary>
	/// Members in the order of one key; the second click on the same key turns it round.
	/// </summary>
	public static List<MsgTeamMemberData> SortMemberByType(List<MsgTeamMemberData> datas, GuildMemberSortType type, bool reverse)
	{
		// Works on a copy, so the caller's list keeps its order.
		List<MsgTeamMemberData> result = new List<MsgTeamMemberData>(datas);
		Comparison<MsgTeamMemberData> compare;
		switch (type)
		{
			case GuildMemberSortType.ALive:
				// Each comparer puts b before a, so the default order is highest first; reverse
				// swaps the arguments to give lowest first.
				compare = (a, b) => b.bOnline.CompareTo(a.bOnline);
				break;
			case GuildMemberSortType.Level:
				compare = (a, b) => b.Level.CompareTo(a.Level);
				break;
			case GuildMemberSortType.Contribution:
				compare = (a, b) => b.AllGongXian.CompareTo(a.AllGongXian);
				break;
			default:
				compare = (a, b) => b.JobId.CompareTo(a.JobId);
				break;
		}
		// A stable sort, so the order of an earlier key stays among equals.
		List<KeyValuePair<int, MsgTeamMemberData>> indexed = new List<KeyValuePair<int, MsgTeamMemberData>>();
		for (int i = 0; i < result.Count; i++)
			indexed.Add(new KeyValuePair<int, MsgTeamMemberData>(i, result[i]));
		indexed.Sort((x, y) =>
		{
			// Ties fall back to the original index in both directions, because List.Sort alone
			// does not keep the order of equal items. Levels A 30, B 50, C 30 sort to B, A, C, and
			// with reverse to A, C, B.
			int c = reverse ? compare(y.Value, x.Value) : compare(x.Value, y.Value);
			return c != 0 ? c : x.Key.CompareTo(y.Key);
		});
		result.Clear();
		for (int i = 0; i < indexed.Count; i++)
			result.Add(indexed[i].Value);
		return result;
	}
	#endregion

	#region 徽章
	/// <summary>
	/// Packs the six emblem parts (bottom, symbol, special, bottom colour, symbol colour, edge
	/// colour) into one id, five bits each.
	/// </summary>
	public static int GetIconId(int[] parts)
	{
		int id = 0;
		for (int i = 0; i < ICON_SLOTS && i < parts.Length; i++)
		{
			// Each part is masked to its low five bits and shifted left by five times its slot.
			// Parts {2, 3, 0, 1, 4, 0} give 2 plus 3 shifted by 5 plus 1 shifted by 15 plus 4
			// shifted by 20, which is 4227170. A part of 33 is stored as 1, parts past the sixth
			// are ignored, and a shorter array leaves the missing slots 0.
			id |= (parts[i] & ((1 << ICON_BITS) - 1)) << (i * ICON_BITS);
		}
		return id;
	}

	public static int[] GetIconData(int iconId)
	{
		int[] parts = new int[ICON_SLOTS];
		for (int i = 0; i < ICON_SLOTS; i++)
		{
			// This reverses GetIconId: slot i is bits i*5 to i*5+4, so 4227170 gives {2, 3, 0, 1,
			// 4, 0}. Values that were cut to five bits when packed come back cut.
			parts[i] = (iconId >> (i * ICON_BITS)) & ((1 << ICON_BITS) - 1);
		}
		return parts;
	}

	/// <summary>
	/// The sprite of one emblem part, from the tabard table.
	/// </summary>
	public static string GetIconString(GuildIcon type, int index)
	{
		// Bottom reads BottomIcon and every other part reads MidTopIcon. The index is a place in
		// that array, and the entry there is the tabard id.
		int[] ids = type == GuildIcon.Bottom ? BottomIcon : MidTopIcon;
		// An index outside the array, an unloaded tabard table, or a missing tabard row all yield
		// an empty string.
		if (index < 0 || index >= ids.Length || XmlsManager.Inst.GuildIcon == null) return string.Empty;
		Tabard tabard = XmlsManager.Inst.GuildIcon.getDataById(ids[index]);
		if (tabard == null) return string.Empty;
		// Top uses the tabard's picture name with "_top" appended, while the other parts use the
		// name as is.
		if (type == GuildIcon.Top) return tabard.guildpic + "_top";
		return tabard.guildpic;
	}
	#endregion
}
