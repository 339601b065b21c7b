/*
 * Fills one matched-player row with the player's name, head portrait, and team name looked up by
 * team id. It also sets a rank badge taken from the level table for the player's level, and hides
 * the country flag whenever one is assigned.
 */
using UnityEngine;

public class QualifyingMatchItem : MonoBehaviour
{
	/// <summary>
	/// 玩家名称
	/// </summary>
	public UILabel PlayerNameLbl;
	/// <summary>
	/// 战队名称
	/// </summary>
	public UILabel TeamNameLbl;
	/// <summary>
	/// 军衔
	/// </summary>
	public UISprite RankSprite;
	/// <summary>
	/// 军衔文本
	/// </summary>
	public UILabel RankLbl;
	/// <summary>
	/// 头像图片
	/// </summary>
	public UISprite HeadIcon;

	public UISprite countryFlag;

    public void UpdateUI(string playerName, int teamId, int playerLv,int iconId)
	{
		PlayerNameLbl.text = playerName;
		GuildData guildData = ProxyGuild.Instance.FindTeamData(teamId);
		UITools.SetHeadPortrait(HeadIcon, iconId);
		// The lookup returns an entry with GuildId 0 when the player has no team, so the label is
		// cleared.
		if (guildData.GuildId != 0)
		{
			TeamNameLbl.text = guildData.Name;
		}
		else
		{
			TeamNameLbl.text = string.Empty;
		}

        //设置CountryFlag
        if (countryFlag != null)
            countryFlag.gameObject.SetActive(false);


		//新增等级对应军衔数据
		Levelup dataLevel =  XmlsManager.Inst.levelup.GetHonorLvDataByLevel(playerLv > 0 ? playerLv : 1);
		// Levels of zero or below are looked up as level 1. When no entry matches, only the badge
		// is hidden, and the rank label keeps its previous text.
		if (dataLevel == null)
		{
			RankSprite.gameObject.SetActive(false);
			return;
		}
		RankLbl.text = dataLevel.name;
		UIAtlas uiatlas = UITools.UpdateAtlas(dataLevel.icon);
		RankSprite.atlas = uiatlas;
		RankSprite.spriteName = dataLevel.icon;
		RankSprite.SetDimensions(38,38);
		RankSprite.gameObject.SetActive(true);
	}
}
