
/// <summary>
/// GuildData holds a client-side snapshot of one guild and is filled in several ways: the
/// MsgTeamData constructor, Init from MsgTeamData, and the InitRecommend and Refresh merges from
/// another GuildData. Each way copies a different set of fields and leaves the rest as they were.
/// GuildLogBook is one guild log entry. GetValue turns its LogId into localized text through
/// LanguageManager, filling in the player names and, for appointments, a job name. GetTimeValue
/// formats its stored timestamp.
/// </summary>
public class GuildData
{
	public int GuildId;
	public int Level;
	public int IconId;
	public ProxyGuild.GuildJoinAble JoinAble;
	public ProxyGuild.GuildJoinTerm JoinTerm;
	public int JoinValue;
	public string Name;
	public string StateMent;
	public int UserId;
	public int CurrentCount;
	public int MaxCount;
	public int TeamExp;
	public int NeedTeamExp;
	public int RenameDiamond;

	public string TeamCaptainName;

	public GuildData()
	{
	}

	/// <summary>
	/// Copies every field from the server message. The JoinAble and JoinTerm integers are cast
	/// straight to the ProxyGuild enums without checking, so a value outside the enum is kept as a
	/// bare number.
	/// </summary>
	public GuildData(MsgTeamData data)
	{
		this.GuildId = data.TeamId;
		this.Level = data.TeamLevel;        
		this.IconId = data.IconId;
		this.Name = data.TeamNick;
        
		this.UserId = data.UserId;
		this.CurrentCount = data.CurMemberCount;
		this.MaxCount = data.MaxMemberCount;
		this.TeamExp = data.TeamExp;
		this.NeedTeamExp = data.NeedTeamExp;
		this.TeamCaptainName = data.TeamCaptainName;
		this.RenameDiamond = data.RenameDiamond;

		this.JoinAble = (ProxyGuild.GuildJoinAble)data.JoinAble;
		this.JoinTerm = (ProxyGuild.GuildJoinTerm)data.JoinTerm;
		this.JoinValue = data.JoinValue;
		this.StateMent = data.StateMent;
	}
	/// <summary>
	/// Copies the same fields as the constructor except JoinAble, JoinTerm, JoinValue and
	/// StateMent, which keep whatever values this object already had.
	/// </summary>
	public void Init(MsgTeamData data)
	{
		this.GuildId = data.TeamId;

		this.Level = data.TeamLevel;        
		this.IconId = data.IconId;
		this.Name = data.TeamNick;
        
		this.UserId = data.UserId;
		this.CurrentCount = data.CurMemberCount;
		this.MaxCount = data.MaxMemberCount;

		this.TeamExp = data.TeamExp;
		this.NeedTeamExp = data.NeedTeamExp;
		this.TeamCaptainName = data.TeamCaptainName;

		this.RenameDiamond = data.RenameDiamond;
	}

	/// <summary>
	/// Merges a recommended-guild entry: it copies the join rules, the name, the statement, the
	/// experience and the member counts. UserId, NeedTeamExp, TeamCaptainName and RenameDiamond are
	/// not touched.
	/// </summary>
	public void InitRecommend(GuildData data)
	{
		// The id is only taken when this object has none yet. For example, if GuildId is 12 and
		// data.GuildId is 40, GuildId stays 12.
		if (this.GuildId == 0)
		{
			this.GuildId = data.GuildId;
		}
        
		this.Level = data.Level;
		this.IconId = data.IconId;
		this.JoinAble = data.JoinAble;
		this.JoinTerm = data.JoinTerm;
		this.JoinValue = data.JoinValue;
		this.Name = data.Name;
		this.StateMent = data.StateMent;

		this.TeamExp = data.TeamExp;
		this.CurrentCount = data.CurrentCount;
		this.MaxCount = data.MaxCount;
	}

	/// <summary>
	/// Overwrites the id, the level, the icon, the join rules, the name, the statement and the
	/// rename cost. Member counts, experience and the captain fields keep their current values.
	/// </summary>
	public void Refresh(GuildData ndata)
	{
		this.GuildId = ndata.GuildId;
		this.Level = ndata.Level;
		this.IconId = ndata.IconId;
		this.JoinAble = ndata.JoinAble;
		this.JoinTerm = ndata.JoinTerm;
		this.JoinValue = ndata.JoinValue;
		this.Name = ndata.Name;
		this.StateMent = ndata.StateMent;
		this.RenameDiamond = ndata.RenameDiamond;
	}
}

public struct GuildLogBook
{
	public int Id;
	public int GuildId;
	public int LogId;
	public int Time;
	public int PlayerAId;
	public string PlayerAName;
	public int PlayerBId;
	public string PlayerBName;

	public int Param;
	#region 公会相关枚举定义
	public enum EFTLID : int
	{
		ELFT_ADD_USER = 1, //!< 申请入队通过后通知
		ELFT_LEAVE = 2, //!< 离队通知全员
		ELFT_DEL_USER = 3, //!< 踢人通知全员
		ELFT_SET_JOB = 4, //!< 任命某人【param该职位】
		ELFT_DUI = 5, //!< 转让通知全员
		ELFT_DES = 6, //!< 修改宣言
		ELFT_CREATE = 7, //!< 创建队伍
		ELFT_DELETE = 8, //!< 解散队伍
	};
	#endregion

	/// <summary>
	/// 获得文本内容
	/// </summary>
	public string GetValue()
	{
		// Any LogId not listed in EFTLID falls through to the default branch and returns this
		// empty string.
		string value = string.Empty;
		switch (this.LogId)
		{
			case (int)EFTLID.ELFT_ADD_USER:
				value = string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_JOIN_GUILD),
						   PlayerAName, PlayerBName);
				break;
			case (int)EFTLID.ELFT_LEAVE:
				value = string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_LEAVE_GUILD),
						   PlayerAName, PlayerBName);
				break;
			case (int)EFTLID.ELFT_DEL_USER:
				value = string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_KICK_GUILD),
						   PlayerAName, PlayerBName);
				break;
			case (int)EFTLID.ELFT_SET_JOB:                
				// Param is only read for appointments, where it is cast to TeamJobType and its
				// display name becomes the third format argument.
				string job = GameStaticData.GetTeamMemberJob((TeamJobType)this.Param);
				value = string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_RENMING_GUILD),
						   PlayerAName, PlayerBName,
						   job);
				break;
			case (int)EFTLID.ELFT_DUI:
				value = string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_ZHUANRANG_GUILD),
						  PlayerAName, PlayerBName);
				break;
			case (int)EFTLID.ELFT_DES:
				value = string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_XIUGAI_GUILD),
						  PlayerAName);
				break;
			case (int)EFTLID.ELFT_CREATE:
				value = string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_CREAT_GUILD),
						  PlayerAName);
				break;
			case (int)EFTLID.ELFT_DELETE:
				value = string.Format(LanguageManager.GetText(LanguageKey.WINGUILD_JIESAN_GUILD),
						  PlayerAName);
				break;
			default:
				break;
		}
		return value;
	}

	public string GetTimeValue()
	{
		// The month is zero-padded but the day uses the single-digit "d" specifier.
		return Utility.Time_tToDateTime(this.Time).ToString("yyyy.MM.d");
	}
}
