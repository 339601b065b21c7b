/*
 * Draws one player card in a room's team layout, or an empty slot card when no PlayerData is
 * given. UpdateUI stores the data, fills the skin-name label, picks a red or blue team background,
 * and then either shows the empty-slot part or publishes the local player's team name to Photon
 * and calls RefreshUI. RefreshUI needs _data to be set and redraws everything else from it: name,
 * host and ready markers, rank, VIP icon, face, guild or flag icon and the UAV part. SetVisible
 * and ClearData let the owning panel hide the card and reuse it.
 */
using UnityEngine;

public class PlayerItemByRoom : MonoBehaviour
{
	private bool _isSelect;

	private PlayerData _data;

	private RoomTeamMemberPanel _manager;

	public UISprite TeamBackGround;

	public UISprite MasterSprite;

	public UILabel PlayerNameLbl;

	public UISprite RankSprite;

	public UILabel RankLbl;

	public GameObject SelectSprite;

	public UIToggle Toggle;

	public UITexture faceTexture;

	public GameObject UnDataPart;

	public GameObject StateLbl;

	public UISprite VipIcon;

	public UISprite FlagIcon;

	public GuildIconItem GuildIcon;

	public GameObject UavPart;

	public GameObject PlayerInfoPart;

	public UIVisibleCtlNew visibleCtl;

	private UILabel _skinName;

	public UIAtlas pcomm;

	public bool IsSelect
	{
		get
		{
			return _isSelect;
		}
	}

	public PlayerData Data
	{
		get
		{
			return _data;
		}
	}

	public void Init(RoomTeamMemberPanel manager)
	{
		_manager = manager;
	}

	public void UpdateUI(PlayerData data, FightTeam team = FightTeam.TeamA)
	{
		_data = data;
		// The label is looked up by its child path on every call, not cached once. If no skin
		// entry matches, the old skin text stays.
		_skinName = base.transform.Find("DataPart/PlayerVipState").GetComponent<UILabel>();
		if (_skinName != null)
		{
			if (_data == null)
			{
				_skinName.text = string.Empty;
			}
			else
			{
				Skin skinDataById = XmlsManager.Inst.skin.GetSkinDataById(_data.skinid);
				if (skinDataById != null)
				{
					_skinName.text = skinDataById.name;
				}
			}
		}
		if (_manager != null)
		{
			// With a panel, the background follows the panel's color rule: blue (TeamB) for
			// "Blue", or for an unbalanced room in match mode 0, and red (TeamA) otherwise. A mode
			// whose sides value is 0 then forces the red background whatever the rule chose.
			if (_manager.BacColor == "Blue" || (GameProData.Inst().FightMatchMode == 0 && GameProData.Inst().curSelectRoom.isBalance == 0))
			{
				SetBG(FightTeam.TeamB);
			}
			else
			{
				SetBG(FightTeam.TeamA);
			}
			Modes dataById = XmlsManager.Inst.modes.getDataById(GameProData.Inst().curSelectRoom.gameModeId.ToString());
			if (dataById.sides == 0)
			{
				SetBG(FightTeam.TeamA);
			}
		}
		else if (data != null)
		{
			// Without a panel, the background comes straight from the player's troops value cast
			// to FightTeam.
			SetBG((FightTeam)data.troops);
		}
		if (_data == null)
		{
			PlayerInfoPart.SetActive(false);
			UnDataPart.SetActive(true);
			// An empty slot gets the opposite camp's background from the team argument: TeamA
			// draws blue and TeamB draws red. Any other team draws blue.
			if (team == FightTeam.TeamA)
			{
				SetBG(FightTeam.TeamB);
				return;
			}
			if (team == FightTeam.TeamB)
			{
				SetBG(FightTeam.TeamA);
				return;
			}
			SetBG(FightTeam.TeamB);
			return;
		}
		else
		{
			PlayerInfoPart.SetActive(true);
			UnDataPart.SetActive(false);
			string text = string.Empty;
			// troops 2 is named TeamAName and troops 1 TeamBName. Any other value publishes an
			// empty string.
			if (data.troops == 2)
			{
				text = RoomMultiplayerMenuStrs.TeamAName;
			}
			else if (data.troops == 1)
			{
				text = RoomMultiplayerMenuStrs.TeamBName;
			}
			ExitGames.Client.Photon.Hashtable hashtable;
			ExitGames.Client.Photon.Hashtable hashtable2 = new ExitGames.Client.Photon.Hashtable();
			hashtable2.Add(NormalConstCustom.TeamName, text);
			hashtable = hashtable2;
			// This publishes the local player's team name only when the card belongs to the local
			// player.
			if (data.id == GameProData.Inst().player.me.playerID)
			{
				PhotonNetwork.player.SetCustomProperties(hashtable);
			}
			RefreshUI(data.troops);
			return;
		}
	}

	/// <summary>
	/// TeamA maps to the red camp board. TeamB and any other value fall through to the blue board.
	/// </summary>
	private void SetBG(FightTeam team)
	{
		if (team == FightTeam.TeamA)
		{
			TeamBackGround.spriteName = "comm_1_board_role_redcamp";
			return;
		}
		if (team == FightTeam.TeamB)
		{
			TeamBackGround.spriteName = "comm_1_board_role_bluecamp";
			return;
		}
		TeamBackGround.spriteName = "comm_1_board_role_bluecamp";
	}

	public void RefreshUI(byte troops = 0)
	{
		// The local player's own card swaps the team board chosen earlier for the "self" board.
		if (_data.id == GameProData.Inst().player.me.playerID)
		{
			TeamBackGround.spriteName = "comm_1_board_role_self";
		}
		PlayerNameLbl.text = _data.name;
		if (MasterSprite != null)
		{
			MasterSprite.gameObject.SetActive((_data.isHomeowners == 1) ? true : false);
		}
		if (StateLbl != null)
		{
            // The state object is shown only when state equals 1.
            StateLbl.SetActive(_data.state == 1);
		}
		// A level of zero or below is treated as 1 before the honor lookup.
		Levelup honorLvDataByLevel = XmlsManager.Inst.levelup.GetHonorLvDataByLevel((_data.lv <= 0) ? 1 : _data.lv);
		RankLbl.text = honorLvDataByLevel.name;
		UIAtlas uIAtlas = UITools.UpdateAtlas(honorLvDataByLevel.icon);
		RankSprite.atlas = uIAtlas;
		RankSprite.spriteName = honorLvDataByLevel.icon;
		VipIcon.spriteName = UITools.GetVipIcon(_data.vipLv);
		// The troops argument passed here is the value UpdateUI forwarded. A direct call without
		// it passes 0.
		UITools.GetPlayerFaceIcon(faceTexture, null, _data.skinid, troops);
		if (GuildIcon != null)
		{
			if (GameStaticData.IsShowGuildIcon)
			{
				// The guild badge appears only when guild icons are enabled globally and the
				// player has a positive GuildIconId.
				if (_data.GuildIconId > 0)
				{
					GuildIcon.gameObject.SetActive(true);
					GuildIcon.Init(_data.GuildIconId);
				}
				else
				{
					GuildIcon.gameObject.SetActive(false);
				}
			}
			else
			{
				GuildIcon.gameObject.SetActive(false);
			}
		}
		// GM status takes priority over both the guild badge, which is hidden, and the country
		// flag. The GM icon is drawn at its pixel-perfect size with scale 1, while a country flag
		// is drawn at 0.8 scale.
		if (_data.IsGM == 1)
		{
			if (FlagIcon != null)
			{
				FlagIcon.spriteName = "comm_1_icon_gm";
				if (pcomm != null)
				{
					FlagIcon.atlas = pcomm;
				}
				FlagIcon.gameObject.SetActive(true);
				FlagIcon.MakePixelPerfect();
				FlagIcon.transform.localScale = Vector3.one;
			}
			if (GuildIcon != null)
			{
				GuildIcon.gameObject.SetActive(false);
			}
		}
		else if (GameStaticData.IsShowCountryIcon)
		{
			Country dataByID = Combat.VirtualData.Inst.country.GetDataByID(_data.CountryId);
			if (dataByID != null)
			{
				FlagIcon.spriteName = dataByID.flge;
				FlagIcon.atlas = UITools.UpdateAtlas(dataByID.flge);
				FlagIcon.gameObject.SetActive(true);
				FlagIcon.MakePixelPerfect();
				FlagIcon.transform.localScale = Vector3.one * 0.8f;
			}
			else
			{
				FlagIcon.gameObject.SetActive(false);
			}
		}
		else
		{
			FlagIcon.gameObject.SetActive(false);
		}
		// A uavid of 0 means no UAV, so the UAV part is hidden. Any other id is resolved to its UI
		// data and drawn together with the player's UAV level.
		if (_data.uavid == 0)
		{
			UavPart.SetActive(false);
			return;
		}
		else
		{
			UavPart.SetActive(true);
			Uavui uavUIByConId = UavTool.GetUavUIByConId(_data.uavid);
			WinUAV.Inst.SetUAV(UavPart, uavUIByConId, _data.uavLv);
			return;
		}
	}

	public void UpdateSelectDisplay(bool isSelect)
	{
		// The isSelect argument plays no part here. The marker is hidden only on the host's card,
		// or stays shown for every other card, including an empty slot.
		if (_data != null && _data.isHomeowners == 1)
		{
			SelectSprite.gameObject.SetActive(false);
		}
		else
		{
			SelectSprite.gameObject.SetActive(true);
		}
	}

	public void Invoke_Select()
	{
		if (_manager != null)
		{
			_manager.Manager.Select();
		}
	}

	public void SetVisible(bool visible)
	{
		// When a visibility controller is assigned it handles both showing and hiding. The card's
		// GameObject is toggled only when no controller is assigned.
		if (visible)
		{
			if (visibleCtl != null)
			{
				visibleCtl.SetVisible(true);
				return;
			}
			gameObject.SetActive(true);
			return;
		}
		else if (visibleCtl != null)
		{
			visibleCtl.SetVisible(false);
			return;
		}
		else
		{
			gameObject.SetActive(false);
			return;
		}
	}

	public void ClearData()
	{
		// Only the data reference is cleared. The widgets keep their last content until UpdateUI
		// runs again.
		_data = null;
	}
}
