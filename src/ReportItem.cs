/*
 * Draws one scoreboard row for a player's fight result. It shows the background by team and by
 * whether the row is the local player, plus rank, level, name, ID, a flag or GM badge, the weapon
 * with a quality frame, a death mark, the infection role, the UAV and a mode-dependent score line.
 * RefreshViewUI stores the DataFightInfo and redraws the row; null data goes to ClearUI, which
 * hides and resets it. ShowItemScoreLabelDatas swaps between this summary and a three-column
 * detail view. ShowButton picks which action (add friend, report, kick) the row's button runs, and
 * OnClickButton or ClickSim run it on the stored data. Most branches read
 * PhotonTool.lastRoomData.gameMode.
 */
using UnityEngine;

public class ReportItem : MonoBehaviour
{
	public GameObject root;

	/// <summary>
	/// Set by RefreshViewUI and cleared by ClearUI; ShowButton and the click handlers do nothing
	/// for a null value.
	/// </summary>
	private DataFightInfo info;

	public GameObject blue_bg;

	public GameObject blue_self;

	public GameObject red_bg;

	public GameObject red_self;

	/// <summary>
	/// The "bg3" child of whichever background variant was last activated; RefreshViewUI shows it
	/// and the detail view hides it.
	/// </summary>
	private Transform data_bg;

	public UISprite baseBackground;

	public UILabel lRank;

	public UISprite faceIcon;

	public GameObject vrIcon;

	public UISprite rankIcon;

	public UISprite vipIcon;

	public UISprite countryflag;

	public UILabel lLevel;

	public UILabel lPlayerName;

	public UILabel teamName;

	public UILabel lSocre_1;

	public UILabel lSocre_2;

	public UILabel lSocre_3;

	public UISprite wponSp;

	public UISprite wponBkSp;

	public GameObject deathicon;

	public UISprite InfSprite;

	public UILabel InfLabel;

	public GameObject WponPart;

	public GameObject InfPart;

	public GameObject UavPart;

	public GameObject BestSprite;

	public GameObject Button;

	public UISprite iconButton;

	public UIAtlas pcomm;

	public GameObject roleInfo;

	/// <summary>
	/// Last type given to ShowButton; OnClickButton dispatches on it, and ClearUI does not reset
	/// it.
	/// </summary>
	private ReportBtn mReportBtn;

	private bool isShowButton;

	/// <summary>
	/// NGUI hex colour used in label tags; RefreshViewUI sets it and ShowItemScoreLabelDatas reuses
	/// it, so the detail view takes the colour of the last refresh.
	/// </summary>
	private string teamColor = "89ccfb";

	private void Start()
	{
		// Button and roleInfo must be assigned in the inspector, as both are passed straight to
		// UIEventListener.Get.
		UIEventListener.Get(this.Button).onClick = OnClickButton;
		UIEventListener.Get(roleInfo).onClick = OnClickRoleInfo;
	}

	private void Update()
	{
	}

	/// <summary>
	/// Any team other than TeamB is drawn blue. Only that team's own pair of objects is toggled;
	/// the other team's objects keep their state.
	/// </summary>
	public void RefreshViewUIBG(FightTeam team)
	{
		if (team == FightTeam.TeamB)
		{
			red_bg.SetActive(value: true);
			red_self.SetActive(value: false);
			baseBackground.spriteName = "batt_6_boardreditem_js";
			data_bg = red_bg.transform.FindChild("bg3");
		}
		else
		{
			blue_bg.SetActive(value: true);
			blue_self.SetActive(value: false);
			baseBackground.spriteName = "batt_6_boardblueitem_js";
			data_bg = blue_bg.transform.FindChild("bg3");
		}
	}

	/// <summary>
	/// Moves one shared selection frame under this row at its local origin and tints it by the
	/// stored team. With no data the frame moves but keeps its previous sprite.
	/// </summary>
	public void RefreshSelectd(UISprite txuSelect)
	{
		txuSelect.transform.parent = base.transform;
		txuSelect.transform.localPosition = Vector3.zero;
		if (info != null)
		{
			if (info.TeamName == FightTeam.TeamA)
			{
				txuSelect.spriteName = "batt_6_frame_item_selected_blue";
			}
			else
			{
				txuSelect.spriteName = "batt_6_frame_item_selected_red";
			}
		}
	}

	public void RefreshViewUI(DataFightInfo data)
	{
		info = data;
		if (info != null)
		{
			if (root != null)
			{
				root.SetActive(value: true);
			}
			bool flag = false;
			// The row counts as the local player if the ID matches either the game profile's
			// player ID or the Photon player ID.
			if (info != null && (info.PlayerId == GameProData.Inst().player.me.playerID || info.PlayerId == ConnectMenu.mPhotonPlayerId))
			{
				flag = true;
			}
			if (data.isTheBest && BestSprite != null)
			{
				BestSprite.gameObject.SetActive(value: true);
			}
			else if (!data.isTheBest && BestSprite != null)
			{
				BestSprite.gameObject.SetActive(value: false);
			}
			// Self rows use the "self" variant of their team's background; other rows go through
			// RefreshViewUIBG.
			if (data.TeamName == FightTeam.TeamB)
			{
				if (flag)
				{
					red_bg.SetActive(value: false);
					red_self.SetActive(value: true);
					baseBackground.spriteName = "batt_6_boardreditem_self_js";
					data_bg = red_self.transform.FindChild("bg3");
				}
				else
				{
					RefreshViewUIBG(data.TeamName);
				}
			}
			else if (flag)
			{
				blue_bg.SetActive(value: false);
				blue_self.SetActive(value: true);
				baseBackground.spriteName = "batt_6_boardblueitem_self_js";
				data_bg = blue_self.transform.FindChild("bg3");
			}
			else
			{
				RefreshViewUIBG(data.TeamName);
			}
			if (faceIcon != null)
			{
				faceIcon.gameObject.SetActive(value: true);
				UITools.SetHeadPortrait(faceIcon, info.icon);
			}
			if (rankIcon != null)
			{
				rankIcon.enabled = true;
				// Levels of 0 or below are looked up as level 1, so RankLevel 0 shows the level-1
				// honour icon.
				Levelup honorLvDataByLevel = XmlsManager.Inst.levelup.GetHonorLvDataByLevel((data.RankLevel > 0) ? data.RankLevel : 1);
				rankIcon.spriteName = honorLvDataByLevel.icon;
				rankIcon.atlas = UITools.UpdateAtlas(honorLvDataByLevel.icon);
			}
			// Reset on each call so a reused row doesn't keep red from an earlier TeamB player;
			// the listed modes force blue for every team.
			teamColor = "89ccfb";
			if (data.TeamName == FightTeam.TeamB)
			{
				teamColor = "f7a0a0";
			}
			if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf" || PhotonTool.lastRoomData.gameMode == "Person" || PhotonTool.lastRoomData.gameMode == "PersonS" || PhotonTool.lastRoomData.gameMode == "Path")
			{
				teamColor = "89ccfb";
			}
			if (lRank != null)
			{
				// NGUI colour markup: [rrggbb] opens a colour and [-] closes it.
				lRank.text = $"[{"ffffff"}]{info.Rank}[-]";
			}
			if (lLevel != null)
			{
				lLevel.text = $"[{teamColor}]LV.{info.RankLevel}[-]";
			}
			if (lPlayerName != null)
			{
				lPlayerName.text = $"[{teamColor}]{info.PlayerName}[-]";
			}
			if (teamName != null)
			{
				teamName.text = "ID:" + info.PlayerId;
			}
			// GM players get the GM icon at native size instead of a country flag; others get
			// their country's flag scaled to 0.8. An unknown country ID leaves the flag as it was.
			if (info.IsGM == 1)
			{
				if (countryflag != null)
				{
					countryflag.spriteName = "comm_1_icon_gm";
					if (pcomm != null)
					{
						countryflag.atlas = pcomm;
					}
					countryflag.gameObject.SetActive(value: true);
					countryflag.MakePixelPerfect();
					countryflag.transform.localScale = Vector3.one;
				}
			}
			else if (countryflag != null)
			{
				Country dataByID = Combat.VirtualData.Inst.country.GetDataByID(info.countryFlag);
				if (dataByID != null)
				{
					countryflag.atlas = UITools.UpdateAtlas(dataByID.flge);
					countryflag.spriteName = dataByID.flge;
					countryflag.gameObject.SetActive(value: true);
					countryflag.MakePixelPerfect();
					countryflag.transform.localScale = Vector3.one * 0.8f;
				}
			}
			int num = 0;
			num = data.wponId;
			if (num != 0)
			{
				// A usable result has three entries: index 0 is unboxed as an int quality for the
				// frame and index 2 is the sprite name. Any other length hides the weapon part.
				object[] weaponsSpNameById = UITools.GetWeaponsSpNameById(num);
				if (weaponsSpNameById.Length == 3)
				{
					WponPart.SetActive(value: true);
					wponSp.spriteName = weaponsSpNameById[2].ToString();
					wponSp.atlas = UITools.UpdateAtlas(weaponsSpNameById[2].ToString());
					wponSp.MakePixelPerfect();
					wponSp.transform.localScale = Vector3.one * 0.56f;
					ChangeBackgrounpByQuality((int)weaponsSpNameById[0]);
					wponSp.gameObject.SetActive(value: true);
					wponBkSp.gameObject.SetActive(value: true);
				}
				else
				{
					WponPart.SetActive(value: false);
				}
			}
			else
			{
				WponPart.SetActive(value: false);
			}
			if (deathicon != null)
			{
				deathicon.SetActive(data.isDead);
			}
			// In Inf and Vinf every row uses the blue background, overriding the team choice made
			// above. The infection role then picks the weapon panel or the role panel. A role
			// matching none of these branches leaves both panels as set earlier.
			if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
			{
				if (flag)
				{
					blue_bg.SetActive(value: false);
					blue_self.SetActive(value: true);
					baseBackground.spriteName = "batt_6_boardblueitem_self_js";
					data_bg = blue_self.transform.FindChild("bg3");
				}
				else
				{
					blue_bg.SetActive(value: true);
					blue_self.SetActive(value: false);
					baseBackground.spriteName = "batt_6_boardblueitem_js";
					data_bg = blue_bg.transform.FindChild("bg3");
				}
				if (data.InfType == EInfType.HumanNormal)
				{
					WponPart.SetActive(value: true);
					InfPart.SetActive(value: false);
				}
				else if (data.InfType == EInfType.MonKiller)
				{
					WponPart.SetActive(value: false);
					InfPart.SetActive(value: true);
					InfLabel.text = $"[ffd200]{LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI12)}[-]";
					InfSprite.spriteName = "batt_6_icon_teminator_js";
				}
				else if (data.IsMonster())
				{
					WponPart.SetActive(value: false);
					InfPart.SetActive(value: true);
					if (data.InfType == EInfType.MonLv4 || GTool.IsVMatrixType(data.InfType))
					{
						InfLabel.text = $"[ff0000]{LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI13)}[-]";
						InfSprite.spriteName = "batt_6_icon_matrix_js";
					}
					else
					{
						InfLabel.text = $"[0fdb00]{LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI14)}[-]";
						InfSprite.spriteName = "batt_6_icon_infected_js";
					}
				}
			}
			// Outside UAV mode the UAV ID is zeroed on the passed data object itself, not on a
			// copy, so the UAV part stays hidden on later refreshes of the same data.
			if (!PhotonTool.IsInUavMode())
			{
				data.UavId = 0;
			}
			if (data.UavId == 0)
			{
				UavPart.SetActive(value: false);
			}
			else
			{
				UavPart.SetActive(value: true);
				Uavui uavUIByConId = UavTool.GetUavUIByConId(data.UavId);
				WinUAV.Inst.SetUAV(UavPart, uavUIByConId, 0);
			}
			if (data_bg != null)
			{
				data_bg.gameObject.SetActive(value: true);
			}
			if (lSocre_2 != null)
			{
				lSocre_2.text = string.Empty;
			}
			if (lSocre_3 != null)
			{
				lSocre_3.text = string.Empty;
			}
			if (info != null)
			{
				int num2 = 0;
				int num3 = 0;
				int num4 = 0;
				// The default line is kills (including infection kills)/deaths/assists, e.g. Kills
				// 5, infKills 2, Deaths 3, Assists 1 gives "7/3/1". Inf and Vinf put survivals in
				// the middle, but the branch below then replaces the whole line with the score.
				num2 = info.Kills + info.infKills;
				if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
				{
					num3 = info.survive;
				}
				else
				{
					num3 = info.Deaths;
				}
				num4 = info.Assists;
				if (lSocre_1 != null)
				{
					// Foot mode shows score/assists/kills in place of the kill line.
					if (PhotonTool.lastRoomData.gameMode == "Foot")
					{
						lSocre_1.text = $"[{teamColor}]{info.Score}/{info.Assists}/{info.Kills}[-]";
					}
					else
					{
						lSocre_1.text = $"[{teamColor}]{num2}/{num3}/{num4}[-]";
					}
				}
				if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
				{
					if (lSocre_1 != null)
					{
						lSocre_1.text = $"[{teamColor}]{info.Score}[-]";
					}
				}
				else if ((PhotonTool.lastRoomData.gameMode == "Mpe" || PhotonTool.lastRoomData.gameMode == "Moba" || PhotonTool.lastRoomData.gameMode == "ArkNew") && lSocre_1 != null)
				{
					lSocre_1.text = $"[{teamColor}]{info.dmgInRaid}[-]";
				}
			}
		}
		else
		{
			ClearUI();
		}
	}

	/// <summary>
	/// Qualities 0 to 5 map to white through gold frames; any other value sets an empty sprite
	/// name.
	/// </summary>
	private void ChangeBackgrounpByQuality(int quality)
	{
		string spriteName = string.Empty;
		switch (quality)
		{
		case 0:
			spriteName = "batt_6_boardwpn_white_js";
			break;
		case 1:
			spriteName = "batt_6_boardwpn_green_js";
			break;
		case 2:
			spriteName = "batt_6_boardwpn_blue_js";
			break;
		case 3:
			spriteName = "batt_6_boardwpn_purple_js";
			break;
		case 4:
			spriteName = "batt_6_boardwpn_orange_js";
			break;
		case 5:
			spriteName = "batt_6_boardwpn_gold_js";
			break;
		}
		if (wponBkSp != null)
		{
			wponBkSp.spriteName = spriteName;
		}
	}

	/// <summary>
	/// Runs the same actions as the row button, but without the sound or the VR check. Bot rows are
	/// ignored, and each action needs stored data.
	/// </summary>
	public void ClickSim(ReportBtn btnType)
	{
		if (info != null && info.IsBot)
		{
			return;
		}
		switch (btnType)
		{
		case ReportBtn.AddFriend:
			if (info != null)
			{
				new NeSendApplyAddFriendOther(info.PlayerId.ToString(), info.PlayerName, string.Empty, isYanZheng: true);
			}
			break;
		case ReportBtn.Jubao:
			if (info != null && UIFightBatlleReport.Inst != null)
			{
				UIFightBatlleReport.Inst.WinReport(WinReportType.Report.ToString(), info);
			}
			break;
		case ReportBtn.Kick:
			if (info != null && UIFightBatlleReport.Inst != null)
			{
				UIFightBatlleReport.Inst.WinReport(WinReportType.Kicking.ToString(), info);
			}
			break;
		case ReportBtn.None:
			break;
		}
	}

	private void OnClickButton(GameObject go)
	{
		NGUITools.PlaySound(CombatAudio.Inst.LoadAudio("ui_button"));
		// Add friend runs in any VR mode, while report and kick only run in normal mode. This
		// handler has no bot check.
		if (mReportBtn == ReportBtn.AddFriend)
		{
			if (info != null)
			{
				new NeSendApplyAddFriendOther(info.PlayerId.ToString(), info.PlayerName, string.Empty, isYanZheng: true);
			}
		}
		else if (mReportBtn == ReportBtn.Jubao)
		{
			if (VRManager._Mode != EVRMode.Normal)
			{
				return;
			}
			if (info != null && UIFightBatlleReport.Inst != null)
			{
				UIFightBatlleReport.Inst.WinReport(WinReportType.Report.ToString(), info);
			}
		}
		else if (mReportBtn == ReportBtn.Kick && VRManager._Mode == EVRMode.Normal && info != null && UIFightBatlleReport.Inst != null)
		{
			UIFightBatlleReport.Inst.WinReport(WinReportType.Kicking.ToString(), info);
		}
	}

	/// <summary>
	/// True hides the summary panels and fills the three score labels with mode-specific detail
	/// stats. False redraws the summary from the stored data.
	/// </summary>
	public void ShowItemScoreLabelDatas(bool isShow)
	{
		if (isShow)
		{
			if (data_bg != null)
			{
				data_bg.gameObject.SetActive(value: false);
			}
			if (WponPart != null)
			{
				WponPart.SetActive(value: false);
			}
			if (InfPart != null)
			{
				InfPart.SetActive(value: false);
			}
			if (UavPart != null)
			{
				UavPart.SetActive(value: false);
			}
			if (info != null)
			{
				string text = "0";
				string text2 = "0";
				string text3 = "0";
				// Inf and Vinf show score, kills including infection kills, and survivals.
				if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
				{
					text = string.Empty + info.Score;
					text2 = (info.Kills + info.infKills).ToString();
					text3 = info.survive.ToString();
				}
				else if (PhotonTool.lastRoomData.IsInBlastMode())
				{
					// Blast modes show double kills, headshots and the RBN/IBN pair.
					text = string.Empty + info.DoubleKill;
					text2 = string.Empty + info.headShot;
					text3 = $"{info.RBN}/{info.IBN}";
				}
				else if (PhotonTool.lastRoomData.gameMode == "Mpe" || PhotonTool.lastRoomData.gameMode == "Moba" || PhotonTool.lastRoomData.gameMode == "ArkNew")
				{
					text = string.Empty + info.dmgInRaid;
					text2 = string.Empty + info.harm;
					text3 = string.Empty;
				}
				else if (PhotonTool.lastRoomData.gameMode == "Person" || PhotonTool.lastRoomData.gameMode == "Path" || PhotonTool.lastRoomData.gameMode == "That" || PhotonTool.lastRoomData.gameMode == "Thuav")
				{
					// A positive bonus is appended to the score, e.g. Score 120 with AddScore 30
					// shows "120 + 30".
					string text4 = info.Score.ToString();
					if (info.AddScore > 0)
					{
						text4 = text4 + " + " + info.AddScore;
					}
					text = text4;
					text2 = string.Empty + info.Kills;
					text3 = string.Empty + info.headShot;
				}
				else
				{
					text = string.Empty + info.DoubleKill;
					text2 = string.Empty + info.headShot;
					// Kills per death with zero deaths counted as one, so 7 kills and 0 deaths
					// shows "7.00" and 5 kills with 2 deaths shows "2.50".
					int num = info.Deaths;
					if (num == 0)
					{
						num = 1;
					}
					text3 = (info.Kills * 1f / num).ToString("F2");
				}
				if (lSocre_1 != null)
				{
					lSocre_1.text = $"[{teamColor}]{text}[-]";
				}
				if (lSocre_2 != null)
				{
					lSocre_2.text = $"[{teamColor}]{text2}[-]";
				}
				if (lSocre_3 != null)
				{
					lSocre_3.text = $"[{teamColor}]{text3}[-]";
				}
			}
		}
		else if (info != null)
		{
			// RefreshViewUI re-shows data_bg and the panels and empties lSocre_2 and lSocre_3, so
			// the summary is fully restored.
			RefreshViewUI(info);
		}
	}

	/// <summary>
	/// Calling again with the current type toggles the button; a new type shows it. None always
	/// hides it and leaves the icon sprite unchanged. The call is ignored while the row has no
	/// data.
	/// </summary>
	public void ShowButton(ReportBtn type)
	{
		if (info == null)
		{
			return;
		}
		if (mReportBtn == type)
		{
			isShowButton = !isShowButton;
		}
		else
		{
			isShowButton = true;
		}
		mReportBtn = type;
		if (type == ReportBtn.None)
		{
			isShowButton = false;
		}
		if (this.Button != null)
		{
			this.Button.SetActive(isShowButton);
		}
		if (iconButton != null)
		{
			if (mReportBtn == ReportBtn.AddFriend)
			{
				iconButton.spriteName = "batt_6_icon_addfriend_js";
			}
			else if (mReportBtn == ReportBtn.Jubao)
			{
				iconButton.spriteName = "batt_6_icon_report";
			}
			else if (mReportBtn == ReportBtn.Kick)
			{
				iconButton.spriteName = "batt_6_icon_kick_js";
			}
			iconButton.MakePixelPerfect();
		}
	}

	public void ClearUI()
	{
		// Because mReportBtn survives a clear, a later ShowButton with the same type toggles the
		// reset false to true, so the button shows.
		info = null;
		isShowButton = false;
		if (root != null)
		{
			root.SetActive(value: false);
		}
		if (baseBackground != null)
		{
			baseBackground.spriteName = "batt_6_boardblueitem_js";
		}
		if (blue_bg != null)
		{
			blue_bg.SetActive(value: false);
		}
		if (blue_self != null)
		{
			blue_self.SetActive(value: false);
		}
		if (red_bg != null)
		{
			red_bg.SetActive(value: false);
		}
		if (red_self != null)
		{
			red_self.SetActive(value: false);
		}
		if (Button != null)
		{
			Button.SetActive(value: false);
		}
		if (lRank != null)
		{
			lRank.text = string.Empty;
		}
		if (lSocre_1 != null)
		{
			lSocre_1.text = string.Empty;
		}
		if (lLevel != null)
		{
			lLevel.text = string.Empty;
		}
		if (deathicon != null)
		{
			deathicon.SetActive(value: false);
		}
		if (countryflag != null)
		{
			countryflag.gameObject.SetActive(value: false);
		}
		if (UavPart != null)
		{
			UavPart.SetActive(value: false);
		}
		if (WponPart != null)
		{
			WponPart.SetActive(value: false);
		}
		if (BestSprite != null)
		{
			BestSprite.SetActive(value: false);
		}
	}

	/// <summary>
	/// Opens the other-player window first, then sends the request for that player's data by ID.
	/// </summary>
	private void OnClickRoleInfo(GameObject go)
	{
		Debug.LogError("OnClickRoleInfo-----------");
		if (info != null)
		{
			CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.OtherPlayerInfo);
			new NetSendGetOtherPlayerDataForRankList(info.PlayerId);
		}
	}
}
