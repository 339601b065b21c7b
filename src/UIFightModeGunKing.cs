/*
 * Drives the heads-up display for a gun-level mode: it shows the local player's weapon level and
 * which player leads each team. The class subscribes six handlers in Init and releases the same
 * ids in OnDestroy, and each handler reads its values from an untyped payload by position. The
 * leader handler keeps the last leader id per team, shows a leader name and portrait per team, and
 * parents a floating marker over the leader's character. Short tips go through SetPromptTextComm,
 * which clears the label two seconds later. Update replaces the level and leader badge with the
 * values of the viewed player when the viewer mode is active.
 */
using UnityEngine;
using Combat.Data;
using Combat.Enum;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Game;
using Fighting;
using System;

public class UIFightModeGunKing : UIFightModeATH
{
	public GameObject mWeaponUpLevel;
	public GameObject mWeaponDownLevel;
	public UISprite myLeaderIcon;
	public UISprite teamALeaderIcon;
	public UISprite teamBLeaderIcon;
	public UILabel myWeaponLevel;
	public UILabel teamALeaderName;
	public UILabel teamALeaderLevel;
	public UILabel teamBLeaderName;
	public UILabel teamBLeaderLevel;
	public UILabel tipsText;
	
	/// <summary>
	/// Starts at 0 and is the baseline for choosing the up or down effect, so the first level above
	/// 0 counts as a rise.
	/// </summary>
	private int myCurrWeaponLevel = 0;   
	/// <summary>
	/// Last leader player id seen for team A, and 0 before any leader event. REFRESH_GunKingLeader
	/// reads it as the previous leader, and REFRESH_GunKingEnemyDie matches kills against it.
	/// </summary>
	private int mTeamALeaderPlayerId = 0;
	private int mTeamBLeaderPlayerId = 0;   

	/// <summary>
	/// Kept after Init so REFRESH_GunKingLeader can rebuild a marker whose instance has been
	/// destroyed.
	/// </summary>
	private GameObject mTeamAPrefab = null;
	private GameObject mTeamBPrefab = null;
	private GameObject mTeamALeader3DIcon = null;
	private GameObject mTeamBLeader3DIcon = null;

	public static GameObject Load(GameObject root)
	{
		// Loads the mode prefab from Resources, places the copy under root and calls Reset on its
		// transform. The caller gets the new instance and is expected to call Init on it.
		var instance = Resources.Load("Hud/UIFightComponent/UIFightMode/UIFightModeGunKing", typeof(GameObject)) as GameObject;
		instance = (GameObject)GameObject.Instantiate(instance);
		instance.transform.parent = root.transform;
		instance.transform.Reset();
		return instance;
	}

	public override void Init(GameObject ctrlRoot)
	{
		// The base setup runs first, and the level-change effects start hidden so neither shows
		// until a level event compares against the cached level.
		base.Init(ctrlRoot);
		HideWeaponLevelEffect();

		mTeamAPrefab = Resources.Load ("Prefabs/UI/batt_sign_lead_blue", typeof(GameObject)) as GameObject;
		mTeamBPrefab = Resources.Load ("Prefabs/UI/batt_sign_lead_red", typeof(GameObject)) as GameObject;
		// One marker per team is created up front and kept hidden until a leader event attaches it
		// to a character.
		mTeamALeader3DIcon = GameObject.Instantiate(mTeamAPrefab) as GameObject;
		mTeamBLeader3DIcon = GameObject.Instantiate(mTeamBPrefab) as GameObject;
		
		mTeamALeader3DIcon.AddComponent<LeaderIconLogic>();
		mTeamBLeader3DIcon.AddComponent<LeaderIconLogic>();
		
		mTeamALeader3DIcon.SetActive (false);
		mTeamBLeader3DIcon.SetActive (false);
		
		// These six ids must match the Release calls in OnDestroy, or a destroyed HUD would keep
		// receiving callbacks.
		EventNotify.Add<object[]> ((ushort)110, REFRESH_GunKingNoLeader);
		EventNotify.Add<int> ((ushort)107, REFRESH_GunKingMyWeapLevel);
		EventNotify.Add<object[]> ((ushort)108, REFRESH_GunKingLeader);
		EventNotify.Add<object[]> ((ushort)109, REFRESH_GunKingMax);
		EventNotify.Add<object[]> ((ushort)105, REFRESH_GunKingMyDieByKnife);
		EventNotify.Add<object[]> ((ushort)106, REFRESH_GunKingEnemyDie);
		
		myLeaderIcon.gameObject.SetActive (false);
		myWeaponLevel.text = "Lv." + 0;
	}
	
	void OnDestroy()
	{
		EventNotify.Release((ushort)110);
		EventNotify.Release((ushort)107);
		EventNotify.Release((ushort)108);
		EventNotify.Release((ushort)109);
		EventNotify.Release((ushort)105);
		EventNotify.Release((ushort)106);
	}
	
	/// <summary>
	/// Each call schedules its own clear two seconds ahead, so if a newer tip replaces an older
	/// one, the older timer still blanks the label early.
	/// </summary>
	private void SetPromptTextComm(string promptText)
	{
		tipsText.text = promptText;
		Invoke ("ClearWaitText", 2);
	}
	
	void ClearWaitText() 
	{
		tipsText.text = string.Empty;
	}

	public void REFRESH_GunKingNoLeader(object[] data)
	{
		// The flag is unboxed as a byte, so the payload must hold a byte. A value of 1 clears the
		// team A slot and any other value clears the team B slot. The stored leader id is not
		// touched here.
		byte noLeader = (byte)data[0];
		if (noLeader == 1) 
		{
			if (mTeamALeader3DIcon != null)
			{
				mTeamALeader3DIcon.SetActive (false);
			}
			
			teamALeaderName.text = string.Empty;
            teamALeaderLevel.text = "Lv." + 0;
			
			if (teamALeaderIcon != null) 
			{
				teamALeaderIcon.gameObject.SetActive (false);
			}
		}
		else 
		{
			if (mTeamBLeader3DIcon != null)
			{
				mTeamBLeader3DIcon.SetActive (false);
			}
            teamBLeaderName.text = string.Empty;
            teamBLeaderLevel.text = "Lv." + 0;

			if (teamBLeaderIcon != null) 
			{
				teamBLeaderIcon.gameObject.SetActive (false);
			}
		}
	}

	public void REFRESH_GunKingLeader(object[] data)
	{
		// The payload is the leader's player id and level, both boxed ints.
		int leaderPlayerId = (int)data [0];
		int level = (int)data [1];

        FightPlayerData self = FightPlayerDataManager.Inst.GetSelf();
        int myPlayerId = self.playerID;       
        FightTeam myTeam = self.team;

		// These hold the previous leader of the leader's team. Only the slot for that team is
		// filled and the other stays 0, so the checks below compare against the team that changed.
		int currentTeamAPlayerId = 0;   
		int currentTeamBPlayerId = 0;   
		
		string leaderPlayerName = string.Empty;
		int leaderOwnid = 0;
        FightTeam leaderTeam = FightTeam.None;

		// Scans all players for the leader id. If no player matches, leaderTeam stays None, no
		// slot is updated and the marker branch below shows nothing.
		foreach (FightPlayerData player in FightPlayerDataManager.Inst.AllPlayer.Values)
		{
			if (player.playerID == leaderPlayerId)
			{
				if (player.team == FightTeam.TeamA)
				{
                    leaderTeam = FightTeam.TeamA;
					leaderPlayerName = player.playerName;
					leaderOwnid = player.ownerID;

					teamALeaderName.text = leaderPlayerName;
					teamALeaderLevel.text = "Lv." + level;
					teamALeaderIcon.gameObject.SetActive (true);
					UITools.SetHeadPortrait(teamALeaderIcon, player.icon);
					
					// The old id is saved before it is overwritten, so a new leader can be told
					// apart from a repeat of the same leader.
					currentTeamAPlayerId = mTeamALeaderPlayerId;
					mTeamALeaderPlayerId = leaderPlayerId;
				}
				else
				{
					leaderTeam = FightTeam.TeamB;
					leaderPlayerName = player.playerName;
					leaderOwnid = player.ownerID;
					
					teamBLeaderName.text = leaderPlayerName;
					teamBLeaderLevel.text = "Lv." + level;
					teamBLeaderIcon.gameObject.SetActive (true);
					UITools.SetHeadPortrait(teamBLeaderIcon, player.icon);
					
					currentTeamBPlayerId = mTeamBLeaderPlayerId;
					mTeamBLeaderPlayerId = leaderPlayerId;
				}
				break;
			}
		}

		// 我是Leader，提醒队友
        if (myTeam == leaderTeam) 
		{
			if (myPlayerId == leaderPlayerId) 
            {
				myLeaderIcon.gameObject.SetActive(true);

				int currentTeamPlayerId = 0;
                if (myTeam == FightTeam.TeamA)
				{
					currentTeamPlayerId = currentTeamAPlayerId;
				}
				else
				{
					currentTeamPlayerId = currentTeamBPlayerId;
				}

                if (currentTeamPlayerId != myPlayerId)
                {
                    string format = LanguageManager.GetText("FIGHT_TIP_MODEGUNKING_1");
                    SetPromptTextComm(format);
                }                                
			}
            else 
            {
				myLeaderIcon.gameObject.SetActive(false);

                if (myPlayerId == currentTeamAPlayerId || myPlayerId == currentTeamBPlayerId)
                {
                    string format = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEGUNKING_2"), leaderPlayerName);
                    SetPromptTextComm(format);
                }
			}
		}
		
		// 显示头顶3D图标
		if (mTeamALeader3DIcon == null)
		{
			mTeamALeader3DIcon = GameObject.Instantiate(mTeamAPrefab) as GameObject;
			mTeamALeader3DIcon.AddComponent<LeaderIconLogic>();
			mTeamALeader3DIcon.SetActive (false);
		}
		
		if (mTeamBLeader3DIcon == null)
		{
			mTeamBLeader3DIcon = GameObject.Instantiate(mTeamBPrefab) as GameObject;
			mTeamBLeader3DIcon.AddComponent<LeaderIconLogic>();
			mTeamBLeader3DIcon.SetActive (false);
		}
		
		// The leader never sees a marker over their own character. Everyone else sees the marker
		// of the leader's team placed 2.2 units above the leader, and it is given the local
		// player's object as its target.
		if (myPlayerId != leaderPlayerId) 
		{
			GameObject meObj = null;
			GameObject targetObj = null;
			BasicController self_ctrl = BasicController.Get (self.ownerID);
            if (self_ctrl != null)
            {
                meObj = self_ctrl.gameObject;
            }
			BasicController leader_ctrl = BasicController.Get (leaderOwnid);
            if (leader_ctrl != null)
            {
                targetObj = leader_ctrl.gameObject;
            }
			
			// If the leader's controller is not found, the marker keeps its previous state and
			// parent.
			if (targetObj != null)
			{
                if (leaderTeam == FightTeam.TeamA)
				{
					mTeamALeader3DIcon.SetActive (true);
					mTeamALeader3DIcon.transform.parent = targetObj.transform;
					mTeamALeader3DIcon.transform.Reset();
					mTeamALeader3DIcon.transform.localPosition = new Vector3(0,2.2f,0);
					
					LeaderIconLogic script = mTeamALeader3DIcon.GetComponent<LeaderIconLogic>();
					script.mTarget = meObj;
				}
                else if (leaderTeam == FightTeam.TeamB)
				{
					mTeamBLeader3DIcon.SetActive (true);
					mTeamBLeader3DIcon.transform.parent = targetObj.transform;
					mTeamBLeader3DIcon.transform.Reset();
					mTeamBLeader3DIcon.transform.localPosition = new Vector3(0,2.2f,0);
					
					LeaderIconLogic script = mTeamBLeader3DIcon.GetComponent<LeaderIconLogic>();
					script.mTarget = meObj;
				}
			}
		}
		else 
		{
            if (myTeam == FightTeam.TeamA)
			{
				mTeamALeader3DIcon.SetActive (false);
			}
			else
			{
				mTeamBLeader3DIcon.SetActive (false);
			}
		}
	}

	public void REFRESH_GunKingMax(object[] data)
	{
		int playerId = (int)data[0];
		int equipId = (int)data[1];
		
		// The weapon name comes from the equipment UI table. The player name stays empty when no
		// player matches the id.
		Equipui ui = EquipTool.GetEquipuiDataByEquip(equipId);
		string weaponName = ui.name;
		
		string playerName = string.Empty;
		foreach (FightPlayerData player in FightPlayerDataManager.Inst.AllPlayer.Values)
		{
			if (player.playerID == playerId)
			{
				playerName = player.playerName;
				break;
			}
		}
		
		string format = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEGUNKING_3"), playerName, weaponName);
		SetPromptTextComm(format);
	}

	/// <summary>
	/// Returns the name of the first player with the given owner id, or an empty string when none
	/// matches.
	/// </summary>
	private string GetPlayerNameByOwnerid(int ownerid)
	{
		string playerName = string.Empty;
		foreach (FightPlayerData player in FightPlayerDataManager.Inst.AllPlayer.Values)
		{
			if (player.ownerID == ownerid)
			{
				playerName = player.playerName;
				break;
			}
		}
		return playerName;
	}

	public void REFRESH_GunKingMyWeapLevel(int weaponlevel)
	{
		// Both effects are hidden first so that at most one is shown. Example: going from level 3
		// to 4 shows the up effect, 4 to 2 shows the down effect, and an unchanged level shows
		// neither. Either effect hides again two seconds later.
		HideWeaponLevelEffect ();

		if (weaponlevel > myCurrWeaponLevel) 
		{			
			mWeaponUpLevel.SetActive(true);

			Invoke("HideWeaponLevelEffect", 2);
		}
		else if (weaponlevel < myCurrWeaponLevel) 
		{			
			mWeaponDownLevel.SetActive(true);
			Invoke("HideWeaponLevelEffect", 2);
		}
		myCurrWeaponLevel = weaponlevel;
		
		myWeaponLevel.text = "Lv." + weaponlevel;
	}
	
	public void Update() 
	{
		// Runs on every tenth frame, and only for the viewer mode with a viewed target. It then
		// overwrites the level label and the leader badge with the viewed player's values, taking
		// the leader ids from CombatModeGunking instead of the cached ones.
		if (Time.frameCount % 10 == 0)
		{
			if (JudgePlayer.Inst.mode == Combat.Enum.Judge.Judge) 
			if (CombatViewerManager.Instance.targert != null) 
			{
				FightController obj = (FightController)CombatViewerManager.Instance.targert;
				FightPlayerData data = obj.player.GetData();
				myWeaponLevel.text = "Lv." + data.levelGunKing;
				
				bool isLeader = false;
				if (data.team == FightTeam.TeamA) 
				{
					if (CombatModeGunking.CurLeaderIdTeamA == data.playerID) 
					{
						isLeader = true;
					}
				}
				else if (data.team == FightTeam.TeamB) 
				{
					if (CombatModeGunking.CurLeaderIdTeamB == data.playerID) 
					{
						isLeader = true;
					}
				}
				myLeaderIcon.gameObject.SetActive(isLeader);
			}
		}
	}

	private void HideWeaponLevelEffect() 
	{
		mWeaponUpLevel.SetActive(false);
		mWeaponDownLevel.SetActive(false);
	}
	
	public void REFRESH_GunKingMyDieByKnife(object[] data)
	{
        int ownerid = (int)data[0];
        int equipid = (int)data[1];

        // The equipment id resolves through its form record to the UI record, and the tip appears
        // only when that record's weaponsoft equals 3.
        Equipform form = EquipTool.GetEquipformDataByID(equipid);
        Equipui ui = EquipTool.GetEquipuiDataByID(form.uiid);
        if (ui.weaponsoft == 3)
        {
            string playerName = GetPlayerNameByOwnerid(ownerid);
            string format = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEGUNKING_4"), playerName);
            SetPromptTextComm(format);
        }
	}
	
	public void REFRESH_GunKingEnemyDie(object[] data)
	{
		int hitOwnerID = (int)data[0];
		int dieOwnerID = (int)data[1];
		
		int myOwnerID = FightPlayerDataManager.Inst.GetSelf().ownerID;
        FightTeam myTeam = FightPlayerDataManager.Inst.GetSelf().team;

		// Only kills made by the local player count. The first player with the dead owner id ends
		// the scan, and the tip shows when that player is on another team and matches either
		// stored leader id.
		if (hitOwnerID == myOwnerID) 
		{
			foreach (FightPlayerData player in FightPlayerDataManager.Inst.AllPlayer.Values)
			{
				if (player.ownerID == dieOwnerID) 
				{
					if (myTeam != player.team) 
					{
						if (player.playerID == mTeamALeaderPlayerId || player.playerID == mTeamBLeaderPlayerId)
						{
							string format = LanguageManager.GetText("FIGHT_TIP_MODEGUNKING_5");
							SetPromptTextComm(format);							
						}
					}
					break;
				}
			}
		}
	}
}
