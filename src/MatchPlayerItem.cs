/*
 * Fills one player row of a match screen from a PlayerData: name, guild name, country flag, guild
 * icon, honor rank and head portrait. UpdateUI stores the data and calls RefreshUI. RefreshUI can
 * be called again to redraw the same data and does nothing after ClearData.
 */
using UnityEngine;
using Combat;

public class MatchPlayerItem : MonoBehaviour
{
	public UILabel PlayerNameLbl;
	public UILabel TeamNameLbl;
	public UISprite RankSprite;
	public UILabel RankLbl;
	public UISprite faceSprice;
	public UISprite countryFlag;
	public GuildIconItem GuildIcon;

	// 数据
	PlayerData _data;
	public PlayerData Data { get { return _data; } }

	Vector3 oriPos;
	public void ClearData()
	{
		_data = null;
	}

	void Awake()
	{
		oriPos = transform.localPosition;

	}

	public void UpdateUI(PlayerData data)
	{
		_data = data;
		RefreshUI();
	}

	public void RefreshUI()
	{
		if (_data == null)
			return;

		PlayerNameLbl.text = _data.name;

		// 帮会名字
		GuildData gd = ProxyGuild.Instance.FindTeamData(_data.teamId);
		// The guild name is shown only when the found guild data has a nonzero GuildId.
		if (gd.GuildId != 0)
		{
			TeamNameLbl.text = gd.Name;
		}
		else
		{
			TeamNameLbl.text = string.Empty;
		}
		// 国家
		if (GameStaticData.IsShowCountryIcon)
		{
			// The flag shows only when the global switch is on and the country ID resolves;
			// otherwise it is hidden.
			Country country = Combat.VirtualData.Inst.country.GetDataByID(_data.CountryId);
			if (country != null)
			{
				countryFlag.spriteName = country.flge;
				countryFlag.atlas = UITools.UpdateAtlas(country.flge);

				countryFlag.gameObject.SetActive(true);
			}
			else
			{
				countryFlag.gameObject.SetActive(false);
			}
		}
		else
		{
			countryFlag.gameObject.SetActive(false);
		}

		// 帮会旗帜
		if (GuildIcon != null)
		{
			if (GameStaticData.IsShowGuildIcon)
			{
                // The guild icon is shown when the player has one, and hidden otherwise.
                if (_data.GuildIconId > 0)
                {
                    GuildIcon.gameObject.SetActive(true);
                    GuildIcon.Init(_data.GuildIconId);
                }
                else
                    GuildIcon.gameObject.SetActive(false);
			}
			else
			{
				GuildIcon.gameObject.SetActive(false);
			}

		}

		//荣耀等级
		var DataSource = XmlsManager.Inst.levelup;

		// Levels of 0 or below use the level-1 honor data, e.g. lv 0 reads level 1. RankLbl may be
		// unassigned, but RankSprite is always set and sized to 38x38.
		int playerLevel = _data.lv > 0 ? _data.lv : 1;
		Levelup levelXData = DataSource.GetHonorLvDataByLevel(playerLevel);

		if (RankLbl != null)
			RankLbl.text = levelXData.name;

		UIAtlas faceiconAtlas = UITools.UpdateAtlas(levelXData.icon);
		RankSprite.atlas = faceiconAtlas;
		RankSprite.spriteName = levelXData.icon;
		RankSprite.SetDimensions(38, 38);

		if (faceSprice != null)
		{
			UITools.SetHeadPortrait(faceSprice, _data.icon);
		}
	}

	public void SetVisible(bool visible)
	{

		if (visible)
		{
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

}
