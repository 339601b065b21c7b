/*
 * Runs an infection round on top of CombatModeAth. Everyone starts as a human on TeamA, turns into
 * a monster on TeamB through network or local become-monster events, can turn into a MonKiller
 * instead, and revives at tagged revive points. OnEventCall sends the four mode-specific network
 * codes to their handlers. cacheData holds the local player's infection state from the join
 * payload; InstantiateFirstPlayer and OnPlayerRebornByOwnerID later read it to restore that state.
 * AddMonsterWponToHand fills the spell fields, UseSpell starts spellTimer from them, and StopSpell
 * or CloseInfUIShow undo it. RoundStart sets _notInitWaiting so that WaitingRebornPlayer turns
 * every player back into a human.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using Combat.Enum;
using Combat.Other;
using Fighting;

namespace Combat.Game
{
	public class CombatModeInf : CombatModeAth
	{
		/// <summary>
		/// Filled in InitFirstPlayerData from every SupplyPoint under the supply root. The indexes
		/// in RefreshSupply and GetSupply payloads point into this list. It stays null when the
		/// root object is not found, and the handlers check for that.
		/// </summary>
		private List<SupplyPoint> supplyPointList;

		/// <summary>
		/// Only its teamb list is filled, one point per object tagged "BioRevivePoint".
		/// DieWaitFinish picks a random entry from it.
		/// </summary>
		private PlayerPoint bioRevivePoint;

		/// <summary>
		/// Same layout as the OnBecomeMonster payload: [ownerID, hp, maxHp, infection type, change
		/// type]. It is null when the join payload had no infection entry, and WaitingRebornPlayer
		/// clears it at each new round.
		/// </summary>
		private object[] cacheData;

		/// <summary>
		/// Spell parameters of the current monster weapon. An id above zero is what lets UseSpell
		/// run; CloseInfUIShow sets it back to 0.
		/// </summary>
		private PvePropUseData spell = new PvePropUseData();

		/// <summary>
		/// One timer object reused for every spell activation. UseSpell resets it before adding it
		/// again.
		/// </summary>
		private TimerSystem.Timer spellTimer = new TimerSystem.Timer();

		public List<SupplyPoint> SupplyPointList
		{
			get
			{
				return this.supplyPointList;
			}
		}

		public override void InitFirstPlayerData()
		{
			base.InitFirstPlayerData();
			// In this mode the local player always starts on TeamA, the human side.
			PhotonTool.round.selfTeam = FightTeam.TeamA;
			GameObject gameObject = GameObject.Find(BattleNormalConst.SupplyPointName);
			if (gameObject != null)
			{
				// Passing true also finds inactive points. Each point is hidden here and stays
				// hidden until a RefreshSupply event shows it.
				SupplyPoint[] componentsInChildren = gameObject.GetComponentsInChildren<SupplyPoint>(true);
				this.supplyPointList = new List<SupplyPoint>();
				for (int i = 0; i < componentsInChildren.Length; i++)
				{
					this.supplyPointList.Add(componentsInChildren[i]);
					componentsInChildren[i].gameObject.SetActive(false);
				}
			}
			this.bioRevivePoint = new PlayerPoint();
			GameObject[] array = GameObject.FindGameObjectsWithTag("BioRevivePoint");
			if (array != null)
			{
				for (int j = 0; j < array.Length; j++)
				{
					// Every tagged transform becomes one team B revive point. Team A gets no
					// points here.
					this.bioRevivePoint.teamb.Add(new PlayerPoint.Point(array[j].transform));
				}
			}
		}

		public override void InitModelEvent()
		{
			base.InitModelEvent();
			// Clear releases this same event and callback, so the two must stay a matching pair.
			ModeNotify.Add<SpellType>(ModeEvent.UseSpell, new Callback<SpellType>(this.UseSpell));
		}

		public override void Clear()
		{
			base.Clear();
			ModeNotify.Release<SpellType>(ModeEvent.UseSpell, new Callback<SpellType>(this.UseSpell));
		}

		public override void Init()
		{
			base.Init();
			PhotonTool.lastRoomData.ModeType = FightModeType.Inf;
		}

		protected override void OnEventCall(PhotonNetR code, object[] data)
		{
			base.OnEventCall(code, data);
			// The base class handles the code first; this mode then adds its four infection and
			// supply codes.
			switch (code)
			{
			case PhotonNetR.BecomeMonster:
				this.OnBecomeMonsterFromPhoton(data);
				break;
			case PhotonNetR.RefreshHP:
				this.OnRefreshHp(data);
				break;
			case PhotonNetR.RefreshSupply:
				this.OnRefreshSupply(data);
				break;
			case PhotonNetR.GetSupply:
				this.OnGetSupply(data);
				break;
			}
		}

		/// <summary>
		/// Payload: [0] player id, [1] observer flag, [2] round state byte, [3] round time, [4]
		/// team A count, [5] team B count, [6] wait time. The round fields are applied only when
		/// the id is the local player. A wait time of 0 or less keeps the previous value. FirstKill
		/// is true only when both team counts are 0.
		/// </summary>
		protected override void OnGameStateAndGameProgerss(object[] data)
		{
			int num = (int)data[0];
			bool observer = (bool)data[1];
			byte roundState = (byte)data[2];
			int num2 = (int)data[3];
			int num3 = (int)data[4];
			int num4 = (int)data[5];
			int num5 = (int)data[6];
			if (num == PhotonNetwork.player.ID)
			{
				PhotonTool.roundState = (RoundState)roundState;
				PhotonTool.round.aTeamNum = num3;
				PhotonTool.round.bTeamNum = num4;
				PhotonTool.round.roundTime = num2;
				PhotonTool.round.waitTime = ((num5 <= 0) ? PhotonTool.round.waitTime : num5);
				PhotonTool.round.FirstKill = (num3 == 0 && num4 == 0);
			}
			// This must run before the reborn call, because it sets cacheData and
			// OnPlayerRebornByOwnerID reads it.
			this.OnPlayerFirstJoinGame(num, observer, ref data);
			this.OnPlayerRebornByOwnerID(num, PhotonTool.round.selfTeam, true);
			EventNotify.Broadcastmsg(UILogicEvent.FightTimerShow);
			EventNotify.Broadcastmsg(UILogicEvent.ResSupplyStart);
		}

		protected override void WaitForRoundStart(object[] data)
		{
			this._waitTimerContent = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI4);
			// Resets every player to human, but only once RoundStart has set _notInitWaiting.
			this.WaitingRebornPlayer();
			base.WaitForRoundStart(data);
		}

		protected override void RoundStart(object[] data)
		{
			// Arms WaitingRebornPlayer so that the next WaitForRoundStart resets all players.
			this._notInitWaiting = true;
			base.RoundStart(data);
			this._waitTimerContent = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI7);
			// Fixed 15-second wait; WaitTimerStart takes milliseconds, so this becomes 15000.
			PhotonTool.round.waitTime = 15;
			base.WaitTimerStart(PhotonTool.round.waitTime * 1000);
			CombatAudio.Inst.Play(SoundType.BackGroundMusic, "biomode_before");
			EventNotify.Broadcastmsg(UILogicEvent.LevelInfShow);
		}

		protected override void RoundEnd(object[] data)
		{
			base.RoundEnd(data);
			ModeNotify.Broadcastmsg<object[]>(ModeEvent.RoundEnd, data);
			this.zr = false;
			this.CloseInfUIShow();
			Dictionary<int, FightPlayerData> allPlayer = CombatTool.playerCache.AllPlayer;
			// Every player who ends the round as HumanNormal or MonKiller gets one more survived
			// round.
			foreach (FightPlayerData current in allPlayer.Values)
			{
				if (current.InfType == EInfType.HumanNormal || current.InfType == EInfType.MonKiller)
				{
					current.survive++;
				}
			}
			List<BasicController> allPlayer2 = BasicController.allPlayer;
			for (int i = 0; i < allPlayer2.Count; i++)
			{
				if (null != allPlayer2[i])
				{
					allPlayer2[i].notify.broadcast<bool, bool>(EventId.Birthday_SkinPreview, false, false);
				}
			}
		}

		/// <summary>
		/// Players who become MonLv4 or a V-matrix type are flagged infmatrix, which lets them keep
		/// that type after death (see ChangeInfTypeAfterDie).
		/// </summary>
		public virtual void OnBecomeMonsterFromPhoton(object[] data)
		{
			int id = (int)data[0];
			EInfType eInfType = (EInfType)((int)data[3]);
			FightPlayerData player = CombatTool.playerCache.GetPlayer(id);
			if (eInfType == EInfType.MonLv4 || GTool.IsVMatrixType(eInfType))
			{
				player.infmatrix = true;
			}
			this.OnBecomeMonster(data, true);
		}

		/// <summary>
		/// Payload is pairs [id, hp, id, hp, ...]. A trailing id with no hp gets hp 0; for example
		/// [5, 80, 7] sets player 5 to 80 and player 7 to 0. The UI refresh fires only when the
		/// local owner's id is in the list.
		/// </summary>
		public virtual void OnRefreshHp(object[] data)
		{
			bool flag = false;
			for (int i = 0; i < data.Length; i += 2)
			{
				int new_hp = 0;
				int num = (int)data[i];
				if (!flag)
				{
					flag = (num == this.ownerID);
				}
				if (i + 1 < data.Length)
				{
					new_hp = (int)data[i + 1];
				}
				CombatTool.playerCache.UpdateHp(num, new_hp);
			}
			if (flag)
			{
				EventNotify.Broadcastmsg(UILogicEvent.FightPlayerDataRefresh);
			}
		}

		/// <summary>
		/// Left empty so the base team refresh does nothing in this mode.
		/// </summary>
		protected override void RefreshTeam(object[] data)
		{
		}

		/// <summary>
		/// Each entry is the index of a supply point to show. Indexes at or beyond the list count
		/// are skipped.
		/// </summary>
		protected virtual void OnRefreshSupply(object[] data)
		{
			int num = 0;
			for (int i = 0; i < data.Length; i++)
			{
				num = (int)data[i];
				if (this.supplyPointList != null && this.supplyPointList.Count != 0 && num < this.supplyPointList.Count)
				{
					SupplyPoint supplyPoint = this.supplyPointList[num];
					supplyPoint.SetShow(true);
				}
			}
		}

		/// <summary>
		/// [0] is a player id and [1] the supply point index to hide. UseSpSupply is broadcast
		/// whether or not the index was valid.
		/// </summary>
		protected virtual void OnGetSupply(object[] data)
		{
			int num = (int)data[0];
			int num2 = (int)data[1];
			if (this.supplyPointList != null && this.supplyPointList.Count != 0 && num2 < this.supplyPointList.Count)
			{
				SupplyPoint supplyPoint = this.supplyPointList[num2];
				supplyPoint.SetShow(false);
			}
			EventNotify.Broadcastmsg(UILogicEvent.UseSpSupply);
		}

		protected override void OnPlayerDieByOwnerID(PlayerDMG hurter, PlayerDMG killer)
		{
			base.OnPlayerDieByOwnerID(hurter, killer);
			// When the local player dies, fight info is cleared and the damage-factor display gets
			// -1.
			if (hurter.ownerID == this.ownerID)
			{
				EventNotify.Broadcastmsg(UILogicEvent.FightInfoClean);
				EventNotify.Broadcastmsg<float>(UILogicEvent.DgFctrInIncVal, -1f);
			}
			BasicController basicController = BasicController.Get(hurter.ownerID);
			if (null != basicController)
			{
				basicController.notify.broadcast<bool>(ControllerEvent.HideCtrl, false);
			}
		}

		/// <summary>
		/// The base is always called with autoSelect false, whatever value is passed in. For the
		/// local player with a controller, a cached monster type replays OnBecomeMonster; otherwise
		/// the human skin and the cached current weapon are restored.
		/// </summary>
		protected override void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect)
		{
			base.OnPlayerRebornByOwnerID(ownerID, team, false);
			if (ownerID == this.ownerID && null != this.ctrl)
			{
				CombatTool.firstAddition.Clear();
				PlayerWponCache playerWponCache = PlayerWponManager.Inst.Get(ownerID);
				EInfType eInfType = EInfType.HumanNormal;
				if (this.cacheData != null)
				{
					eInfType = (EInfType)((int)this.cacheData[3]);
				}
				if (GTool.IsMonType(eInfType))
				{
					this.OnBecomeMonster(this.cacheData, true);
					EventNotify.Broadcastmsg<bool>(UILogicEvent.FightPlayerDieWaitShow, false);
				}
				else
				{
					this.ctrl.skin.Type = EInfType.HumanNormal;
					this.ctrl.current.SelectWpon(playerWponCache.curWponSID, EquipformType.Form1);
				}
				EventNotify.Broadcastmsg(UILogicEvent.FightTimerShow);
			}
		}

		protected override BasicController InstantiateFirstPlayer(int ownerID, FightTeam team, PlayerPoint.Point point)
		{
			// Read before the base call, so a null value shows that this is the first local
			// controller being created.
			BasicController first = CombatTool.first;
			BasicController basicController = base.InstantiateFirstPlayer(ownerID, team, point);
			// Only the first instantiation of the local controller applies the cached infection
			// type. This reads cacheData[3] when OnPlayerFirstJoinGame has set cacheData before
			// this call; without it the type is HumanNormal.
			if (null == first && null != basicController)
			{
				FightPlayerData player = CombatTool.playerCache.GetPlayer(this.ownerID);
				EInfType eInfType = (this.cacheData != null) ? (EInfType)((int)this.cacheData[3]) : EInfType.HumanNormal;
				player.InfType = eInfType;
				// Any type other than human or MonKiller gets the bio skin and moves to TeamB.
				if (eInfType != EInfType.HumanNormal && eInfType != EInfType.MonKiller)
				{
					this.ctrl.skin.curID = PlayerWponPackge.skinBio;
					player.team = FightTeam.TeamB;
				}
			}
			return basicController;
		}

		protected override void OnPlayerRebornOtherOption(int ownerID, FightTeam team)
		{
		}

		/// <summary>
		/// Reads two entries after the base's share of the payload: kill count and survive count,
		/// with null stored as -1. index moves on by 2 even for ownerID -1, so the next player's
		/// entries stay aligned.
		/// </summary>
		protected override bool EnterBattleInitPlayerData(int ownerID, object[] data, ref int index)
		{
			bool flag = base.EnterBattleInitPlayerData(ownerID, data, ref index);
			int num = index;
			index += 2;
			if (ownerID == -1)
			{
				return flag;
			}
			FightPlayerData player = CombatTool.playerCache.GetPlayer(ownerID);
			if (player != null)
			{
				player.infKill = ((data[num] == null) ? -1 : ((int)data[num]));
				player.survive = ((data[num + 1] == null) ? -1 : ((int)data[num + 1]));
			}
			return flag;
		}

		/// <summary>
		/// Only for the local player. Entry 7, when present, is a nested array whose first four
		/// values become cacheData[1..4]. If the round time is below the mode's limitTime,
		/// RoundTimerFinish is called. cacheData is set before the base call so that later reborn
		/// paths can read it.
		/// </summary>
		protected override void OnPlayerFirstJoinGame(int ownerID, bool isObserver, ref object[] data)
		{
			if (ownerID == this.ownerID)
			{
				if (data.Length > 7)
				{
					object[] array = (object[])data[7];
					this.cacheData = new object[]
					{
						ownerID,
						array[0],
						array[1],
						array[2],
						array[3]
					};
					Modes dataById = XmlsManager.Inst.modes.getDataById(PhotonTool.lastRoomData.modeID);
					if (PhotonTool.round.roundTime < dataById.limitTime)
					{
						base.RoundTimerFinish();
					}
				}
				else
				{
					this.cacheData = null;
				}
			}
			base.OnPlayerFirstJoinGame(ownerID, isObserver, ref data);
		}

		/// <summary>
		/// Payload: [0] player id, [1] hp, [2] max hp, [3] infection type, [4] change type, and [5]
		/// a nested damage array only when the change type is Attacked. isPhoton is false when
		/// DieWaitFinish calls this locally.
		/// </summary>
		public virtual void OnBecomeMonster(object[] data, bool isPhoton = true)
		{
			int num = (int)data[0];
			int num2 = (int)data[1];
			int num3 = (int)data[2];
			EInfType eInfType = (EInfType)((int)data[3]);
			EInfChangeType eInfChangeType = (EInfChangeType)((int)data[4]);
			object[] array = null;
			if (eInfChangeType == EInfChangeType.Attacked)
			{
				array = (object[])data[5];
			}
			BasicController basicController = BasicController.Get(num);
			BasicController basicController2 = BasicController.Get(this.ownerID);
			FightController fightController = (null == basicController) ? null : (basicController as FightController);
			// Monster types take this branch; any other type goes to OnSomeOneBecomeMonKiller.
			if (GTool.IsMonType(eInfType))
			{
				if (null != fightController)
				{
					FightPlayerData player = CombatTool.playerCache.GetPlayer(fightController.ID);
					player.InfType = eInfType;
					player.curHp = num2;
					player.maxHp = num3;
					player.team = FightTeam.TeamB;
					// The local player turning into a monster stops crouch and slow walk, resets
					// the damage factor to 1, takes the bio skin and gets the monster weapon.
					if (num == this.ownerID)
					{
						if (null != this.ctrl && null != this.ctrl.motor)
						{
							this.ctrl.motor.inputCrouch = false;
							this.ctrl.motor.inputSlowWalk = false;
						}
						CombatTool.firstAddition.damageInf = 1f;
						PlayerHpManager.Inst.allHide = false;
						BattleFightManager.Inst.curHp = num2;
						PlayerWponCache player2 = PlayerWponManager.Inst.Get(PhotonNetwork.player);
						CombatTool.first.notify.broadcast(ControllerEvent.HideEffect);
						this.ctrl.skin.curID = PlayerWponPackge.skinBio;
						this.ctrl.skin.Type = eInfType;
						this.AddMonsterWponToHand(eInfType, player.team, player2);
						EventNotify.Broadcastmsg(UILogicEvent.StartInfPassivitySkill);
					}
				}
				// When another player is infected, a local human gets a damage bonus. Init sets it
				// to inf_atk_first / 100 and Attacked adds inf_atk_per / 100. With values 20 and
				// 5, that gives 0.2 after one Init and 0.25 after a later Attacked.
				if (eInfChangeType == EInfChangeType.Init || eInfChangeType == EInfChangeType.Attacked)
				{
					if (num == this.ownerID)
					{
						if (eInfChangeType == EInfChangeType.Init && isPhoton && (eInfType == EInfType.MonLv4 || GTool.IsVMatrixType(eInfType)))
						{
							CombatAudio.Inst.Play(SoundType.Player, "biomode_appear");
						}
						PhotonTool.pvp.uibase.whokill.Clear();
					}
					else
					{
						FightController fightController2 = (null == basicController2) ? null : (basicController2 as FightController);
						// In judge mode the bonus goes to the watched target instead of the local
						// controller.
						if (Data.JudgePlayer.Inst.mode == Enum.Judge.Judge)
						{
							fightController2 = (CombatViewerManager.Instance.targert as FightController);
						}
						float new_value = 0f;
						if (null != fightController2 && fightController2.player.InfType == EInfType.HumanNormal)
						{
							if (eInfChangeType == EInfChangeType.Init)
							{
								new_value = XmlsManager.Inst.battle.GetValByKey("inf_atk_first") * 0.01f;
								CombatTool.firstAddition.damageInf = new_value;
							}
							else
							{
								new_value = XmlsManager.Inst.battle.GetValByKey("inf_atk_per") * 0.01f;
								CombatTool.firstAddition.damageInf += new_value;
							}
							EventNotify.Broadcastmsg<bool>(UILogicEvent.InfLvEffectTitleAppear, true);
							EventNotify.Broadcastmsg<EInfType>(UILogicEvent.InfLvEffectShow, EInfType.HumanNormal);
							EventNotify.Broadcastmsg<float>(UILogicEvent.DgFctrInIncVal, CombatTool.firstAddition.damageInf);
						}
					}
					if (array != null)
					{
						this.DoDamageAtBecomeMonster(array, num);
					}
				}
				if (num == this.ownerID)
				{
					EventNotify.Broadcastmsg(UILogicEvent.FightPlayerRefresh);
					EventNotify.Broadcastmsg(UILogicEvent.SpellComboAdd);
					EventNotify.Broadcastmsg<EInfType>(UILogicEvent.InfLvEffectShow, eInfType);
					// The level title is shown only for monster types other than MonKiller,
					// HumanNormal and MonLv4.
					if (eInfType != EInfType.MonKiller && eInfType != EInfType.HumanNormal && eInfType != EInfType.MonLv4)
					{
						EventNotify.Broadcastmsg<bool>(UILogicEvent.InfLvEffectTitleAppear, true);
					}
					else
					{
						EventNotify.Broadcastmsg<bool>(UILogicEvent.InfLvEffectTitleAppear, false);
					}
					if (!isPhoton)
					{
						CombatAudio.Inst.Play(SoundType.Player, "bio_appear_1");
					}
					if (null != basicController2)
					{
						// Selects weapon 1000001, the monster weapon built in
						// AddMonsterWponToHand.
						fightController.current.SelectWpon(1000001, EquipformType.None);
					}
				}
				EventNotify.Broadcastmsg(UILogicEvent.FightInfoRefresh);
				EventNotify.Broadcastmsg(UILogicEvent.FightTimerShow);
				basicController.notify.broadcast<bool>(ControllerEvent.HideCtrl, false);
			}
			else
			{
				this.OnSomeOneBecomeMonKiller(num, num2);
			}
		}

		/// <summary>
		/// Builds the same monster weapon as AddMonsterWponToHand, but for any given controller. It
		/// does not change the hand or the spell fields.
		/// </summary>
		private void AddMonsterWponToHandForJudge(FightController fc, EInfType infType, FightTeam team, PlayerWponCache cache)
		{
			if (null != fc)
			{
				int num = 1000001;
				FightRunData fightRunData = new FightRunData(num, null);
				Character playerCharacterData = SkinMgr.combatSkinCharacter.GetPlayerCharacterData(fc.skin.curID, infType, team);
				// Copies the primary attribute array, writes the character's damage, range (times
				// 100) and reload time plus fixed values into set slots, and writes the array
				// back. The ui and perf arrays below follow the same copy, edit and write-back
				// pattern.
				object[] array = fightRunData.curForm.Primary.dyn.att.CopyTo();
				array[2] = playerCharacterData.damage;
				array[4] = playerCharacterData.range * 100;
				array[6] = 1000;
				array[8] = 1;
				array[9] = 1;
				array[10] = 1;
				array[11] = playerCharacterData.reloadtime;
				fightRunData.curForm.Primary.dyn.att.CopyFrom(array);
				array = fightRunData.curForm.ui.CopyTo();
				array[9] = 15;
				array[10] = 5;
				fightRunData.curForm.ui.CopyFrom(array);
				array = fightRunData.curForm.Primary.perf.CopyTo();
				array[2] = 4;
				array[4] = string.Format("{0}_1", playerCharacterData.picid);
				array[8] = "bio_attack";
				array[11] = "bio_attack_hit";
				array[12] = "bio_attack";
				fightRunData.curForm.Primary.perf.CopyFrom(array);
				cache.AddWeaponAtHandAndThrow(fightRunData);
			}
		}

		/// <summary>
		/// Virtual so subclasses can give the MonKiller a different weapon.
		/// </summary>
		public virtual int GetMonKillerWponId()
		{
			return 1060105;
		}

		/// <summary>
		/// Sets both hp and max hp to the given hp. The local player gets the MonKiller weapon
		/// added, held and selected. Unlike the monster path, HideCtrl is sent with true.
		/// </summary>
		private void OnSomeOneBecomeMonKiller(int playerId, int hp)
		{
			EventNotify.Broadcastmsg(UILogicEvent.FightInfoRefresh);
			FightPlayerData player = CombatTool.playerCache.GetPlayer(playerId);
			if (player != null)
			{
				CombatTool.playerCache.UpdateHp(playerId, hp, hp);
				player.InfType = EInfType.MonKiller;
			}
			if (playerId == PhotonNetwork.player.ID)
			{
				if (null != this.ctrl && null != this.ctrl.motor)
				{
					this.ctrl.motor.inputCrouch = false;
					this.ctrl.motor.inputSlowWalk = false;
				}
				int monKillerWponId = this.GetMonKillerWponId();
				FightRunData wponRunData = new FightRunData(monKillerWponId, null);
				CombatTool.firstCache.AddWeaponAtHandAndThrow(wponRunData);
				CombatTool.firstCache.ChangeHandToWeapon(monKillerWponId);
				BattleFightManager.Inst.curHp = hp;
				if (null != this.ctrl)
				{
					this.ctrl.current.SelectWpon(monKillerWponId, EquipformType.None);
				}
			}
			BasicController basicController = BasicController.Get(playerId);
			if (null != basicController)
			{
				basicController.notify.broadcast<bool>(ControllerEvent.HideCtrl, true);
			}
			EventNotify.Broadcastmsg(UILogicEvent.FightPlayerRefresh);
		}

		/// <summary>
		/// data layout: [0] damage, [1..3] defense values, [4] headshot flag, [5] weapon id, [6]
		/// attacker id, [7] victim id. playerDMG is the victim, set on TeamA; playerDMG2 is the
		/// attacker. The victim's defense is set and its AC recalculated before the record is
		/// updated.
		/// </summary>
		public void DoDamageAtBecomeMonster(object[] data, int beHurtID)
		{
			FightPlayerDataManager playerCache = CombatTool.playerCache;
			PlayerDMG playerDMG = PlayerDMG.New();
			playerDMG.ownerID = (int)data[7];
			playerDMG.ishead = (bool)data[4];
			playerDMG.dmg = (int)data[0];
			playerDMG.team = FightTeam.TeamA;
			playerDMG.name = playerCache.GetPlayerName(playerDMG.ownerID);
			PlayerDMG playerDMG2 = PlayerDMG.New();
			playerDMG2.ownerID = (int)data[6];
			playerDMG2.wponID = (int)data[5];
			playerDMG2.team = playerCache.GetPlayerTeam(playerDMG2.ownerID);
			playerDMG2.name = playerCache.GetPlayerName(playerDMG2.ownerID);
			if (beHurtID == this.ownerID)
			{
				Broadcast.BroadcastMsg.Instance.Broadcast<string>(PLAYER_DAMAGE_MSG.MAIN_ROLE_DIE.ToString(), PhotonTool.lastRoomData.gameMode);
			}
			this.CalculatePlayerSocre(playerDMG, playerDMG2);
			FightPlayerData player = playerCache.GetPlayer(playerDMG.ownerID);
			if (player != null)
			{
				player.SetDef(new int[]
				{
					(int)data[1],
					(int)data[2],
					(int)data[3]
				});
				CombatTool.CalculateAC(player);
			}
			FightDMGMgr.Inst.UpdateRecord(playerDMG2, playerDMG, true);
		}

		/// <summary>
		/// Also runs as the spellTimer callback when a spell ends. -1 in SpellTimeShow clears the
		/// spell time display.
		/// </summary>
		protected void StopSpell()
		{
			base.ResetTimer(this.spellTimer);
			CombatTool.firstAddition.spellSpAdd = 0f;
			EventNotify.Broadcastmsg<bool>(UILogicEvent.SpellAddShow, false);
			this.ctrl.notify.broadcast<object[]>(ControllerEvent.SpellTimeShow, new object[]
			{
				-1,
				0
			});
		}

		/// <summary>
		/// Players without infmatrix fall back to MonLv1 after death; matrix players keep their
		/// type.
		/// </summary>
		public virtual EInfType ChangeInfTypeAfterDie(FightPlayerData player)
		{
			EInfType result = player.InfType;
			if (!player.infmatrix)
			{
				result = EInfType.MonLv1;
			}
			return result;
		}

		/// <summary>
		/// Runs only when a local controller exists. A player who can revive is moved to a random
		/// team B revive point, 0.34 above it, and becomes a monster through the local
		/// OnBecomeMonster path (isPhoton false, Init). A player who cannot revive switches to the
		/// third-person viewer.
		/// </summary>
		protected override void DieWaitFinish()
		{
			if (null != this.ctrl)
			{
				FightPlayerData player = CombatTool.playerCache.GetPlayer(this.ownerID);
				EventNotify.Broadcastmsg(UILogicEvent.IConBoardShow);
				if (player.canReborn)
				{
					List<int> wponPackgeByIndex = PlayerWponPackge.GetWponPackgeByIndex();
					player.Reborn();
					EInfType eInfType = this.ChangeInfTypeAfterDie(player);
					player.InfType = eInfType;
					base.OnPlayerItemParse(ref wponPackgeByIndex);
					// Random.Range with ints excludes the maximum, so with 3 points the index is 0
					// to 2.
					int index = UnityEngine.Random.Range(0, this.bioRevivePoint.teamb.Count);
					PlayerPoint.Point point = this.bioRevivePoint.teamb[index];
					this.ctrl.transform.position = point.point + Vector3.up * 0.34f;
					this.ctrl.ctrlMode = CtrlMode.First;
					CombatTool.firstAddition.Clear();
					object[] refresh_data = CombatTool.RPC_Reborn(this.ctrl.ID, this.ctrl.skin.curID, this.ctrl, RebornState.PLAYER_REBORN);
					// Built after player.Reborn, so it carries the hp values that Reborn leaves.
					object[] data = new object[]
					{
						this.ownerID,
						player.curHp,
						player.maxHp,
						eInfType,
						EInfChangeType.Init
					};
					this.ctrl.current.Reborn(this.ctrl.skin.curID, refresh_data, null);
					EventNotify.Broadcastmsg(UILogicEvent.FightPlayerInit);
					EventNotify.Broadcastmsg<bool>(UILogicEvent.FightPlayerDieWaitShow, false);
					base.SetGodTimeState(true);
					this.OnBecomeMonster(data, false);
					EventNotify.Broadcastmsg<ViewerType, int, float>(UILogicEvent.FightPlayerInfoShow, ViewerType.None, -1, -1f);
				}
				else
				{
					EventNotify.Broadcastmsg<ViewerType, int, float>(UILogicEvent.FightPlayerInfoShow, ViewerType.Third, -1, -1f);
				}
			}
		}

		protected void CloseInfUIShow()
		{
			// Clearing the id blocks UseSpell until AddMonsterWponToHand gives a new spell.
			this.spell.id = 0;
			this.StopSpell();
			CombatTool.firstAddition.damageInf = 0f;
			EventNotify.Broadcastmsg(UILogicEvent.FightInfoClean);
			EventNotify.Broadcastmsg(UILogicEvent.FightInfoRefresh);
			EventNotify.Broadcastmsg<bool>(UILogicEvent.InfLvEffectTitleAppear, false);
		}

		protected void UseSpell(SpellType type)
		{
			SpellType spellType = type;
			// Only an active spell with a monster spell loaded does anything. The duration is
			// data1 seconds and the multiplier is 1 + addValue / 100, so addValue 30 gives 1.3.
			// Using it again restarts the same timer.
			if (spellType == SpellType.Active && this.spell.id > 0)
			{
				this.spellTimer.Reset();
				this.spellTimer.lifeTime = this.spell.data1 * 1000;
				this.spellTimer.callback = new Callback(this.StopSpell);
				TimerSystem.Inst.AddTimer(this.spellTimer);
				CombatTool.firstAddition.spellSpAdd = this.spell.addValue * 0.01f + 1f;
				EventNotify.Broadcastmsg<bool>(UILogicEvent.SpellAddShow, true);
				this.ctrl.notify.broadcast<object[]>(ControllerEvent.SpellTimeShow, new object[]
				{
					this.spell.data1,
					0
				});
			}
		}

		private float GetAktIncValPerAtFirst()
		{
			return XmlsManager.Inst.battle.GetValByKey("inf_atk_first") / 100f;
		}

		/// <summary>
		/// Builds monster weapon 1000001 from the character data for the controller's skin and
		/// type. If no cache is given it falls back to the local player's cache. It clears tempDic,
		/// holds the new weapon and records the character's spell values.
		/// </summary>
		public virtual void AddMonsterWponToHand(EInfType infType, FightTeam team, PlayerWponCache cache)
		{
			FightController fightController = this.ctrl;
			if (null != fightController)
			{
				int num = 1000001;
				FightRunData fightRunData = new FightRunData(num, null);
				Character playerCharacterData = SkinMgr.combatSkinCharacter.GetPlayerCharacterData(fightController.skin.curID, infType, team);
				object[] array = fightRunData.curForm.Primary.dyn.att.CopyTo();
				array[2] = playerCharacterData.damage;
				array[4] = playerCharacterData.range * 100;
				array[6] = 1000;
				array[8] = 1;
				array[9] = 1;
				array[10] = 1;
				array[11] = playerCharacterData.reloadtime;
				fightRunData.curForm.Primary.dyn.att.CopyFrom(array);
				array = fightRunData.curForm.ui.CopyTo();
				array[9] = 15;
				array[10] = 5;
				fightRunData.curForm.ui.CopyFrom(array);
				array = fightRunData.curForm.Primary.perf.CopyTo();
				array[2] = 4;
				array[4] = string.Format("{0}_1", playerCharacterData.picid);
				array[8] = "bio_attack";
				array[11] = "bio_attack_hit";
				array[12] = "bio_attack";
				fightRunData.curForm.Primary.perf.CopyFrom(array);
				if (null == cache)
				{
					cache = PlayerWponManager.Inst.Get(PhotonNetwork.player);
				}
				cache.tempDic.Clear();
				cache.AddWeaponAtHandAndThrow(fightRunData);
				cache.ChangeHandToWeapon(num);
				this.spell.id = num;
				this.spell.maxCD = playerCharacterData.cd1;
				this.spell.data1 = playerCharacterData.data1;
				this.spell.addValue = playerCharacterData.value1;
			}
		}

		/// <summary>
		/// Only runs once RoundStart has set _notInitWaiting. Every player goes back to human on
		/// TeamA with infmatrix cleared.
		/// </summary>
		protected void WaitingRebornPlayer()
		{
			if (this._notInitWaiting)
			{
				Dictionary<int, FightPlayerData> allPlayer = CombatTool.playerCache.AllPlayer;
				foreach (KeyValuePair<int, FightPlayerData> current in allPlayer)
				{
					current.Value.team = FightTeam.TeamA;
					current.Value.InfType = EInfType.HumanNormal;
					current.Value.infmatrix = false;
				}
				if (null != this.ctrl)
				{
					// cacheData is cleared first so that the reborn call below takes the human
					// branch. Hp is reset to 100/100 at the same time.
					this.cacheData = null;
					this.ctrl.recoil.Clear();
					this.ctrl.skin.curID = PlayerWponPackge.skinHuman;
					this.ctrl.player.curHp = 100;
					this.ctrl.player.maxHp = 100;
					this.OnPlayerRebornByOwnerID(this.ctrl.ID, this.ctrl.player.team, true);
					EventNotify.Broadcastmsg(UILogicEvent.LevelInfShow);
				}
				EventNotify.Broadcastmsg(UILogicEvent.FightTimerShow);
				this._notInitWaiting = true;
			}
		}
	}
}
