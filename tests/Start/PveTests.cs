// The PVE jobs from the main menu the shared start reached: the mode window's enter button with the PVE mode and its
// map picked (CreateAndFastJoinManager.Invoke_EnterModeBtn, map 201) starts the PVE map as the code starts it
// (ConnectMenu.Invoke_StarPveMap, offline): the level "Map Dust2_Pve" with its content, the PVE mode (CombatModePve)
// with its mission (PveMissionManager, pvemission 201) whose wave (pvemissioncomp 201: kill 2) spawns two monsters
// (pvemonsterdis 201, PveAIManager, the monster view Prefabs/model/ModelBase with its skin monster_raider). Each
// monster is shot through the hit entry the weapon calls (the player's RAYCAST_LOGIC with the rifle's form unit, on a
// ray that hits the monster's body): its HP falls by the code's damage rules until it dies; two kills clear the wave,
// the mission is won and the mode's GameOver reports it (7575): the game server pays the mode's rewards into the bag
// and the gold; back through BattleToMainMenu to the main menu.
using System;
using System.Collections.Generic;
using Combat;
using Combat.Controller;
using Combat.Data;
using Combat.Game;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class PveTests
	{
		public PveTests(MainMenuFixture game)
		{
			Assert.True(game.Reached, "the start stopped at " + game.StoppedAt);
		}

		// One shot of the player's weapon that hits the monster's body, through the hit entry the weapon calls.
		static void Shoot(PveAIBase monster, CombatForm.CombatFormUnit unit)
		{
			Vector3 eye = CombatTool.first.transform.position + Vector3.up * 1.5f;
			RaycastHit hit;
			Assert.True(Physics.Raycast(eye, monster.transform.position + Vector3.up - eye, out hit, 100f, 1 << 18), "the shot misses " + monster.name);
			unit.dyn.InitPenetration();
			CombatTool.first.notify.broadcast<RaycastHit, CombatForm.CombatFormUnit>((ushort)ModelEvent.RAYCAST_LOGIC, hit, unit);
		}

		[Fact]
		public void APveWaveIsClearedAndTheMissionsRewardsArePaid()
		{
			Assert.True(GameStart.InMainMenu(), "not in the menu: " + Application.loadedLevelName);
			int gold = GameProData.Inst().player.me.gameGold;
			CsItemData had = ServerItemData.Inst().GetPropItemData(2201);
			int badges = had != null ? had.Num : 0;

			GameStart.Press(GameObject.Find("/UIRoot").transform.Find("UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pve/PveGobj").gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoom_v1) != null), "the mode and map window is not shown");
			Transform window = GameStart.Shown(HudType.winCreateRoom_v1).transform;
			WinRoomCell story = null;
			Assert.True(Until(() => (story = Array.Find(window.Find("ModeList").GetComponentsInChildren<WinRoomCell>(), c => c.Mode != null && c.Mode.id == 502)) != null), "the story mode is not listed");
			GameStart.Press(story.gameObject);
			Assert.True(Until(() => window.Find("Maps/Grid/201") != null && window.Find("Buttons/btnEnter").gameObject.activeInHierarchy), "the story map is not offered");
			GameStart.Press(window.Find("Maps/Grid/201").gameObject);
			GameStart.Press(window.Find("Buttons/btnEnter").gameObject);
			Assert.True(Until(() => Application.loadedLevelName == "Map Dust2_Pve" && CombatManager.Inst != null && PveMissionManager.Instance != null, 8000), "the PVE level is not loaded: " + Application.loadedLevelName);
			Assert.IsType<CombatModePve>(CombatManager.Inst.mode);
			Assert.Equal(201, PveMissionManager.CurMissionId);
			Assert.True(Until(() => GameStart.Shown(HudType.winFightUIManage) != null && PveAIManager.Instance.MainRole != null, 3000), "the fight HUD or the player is not there");

			List<PveAIBase> monsters = new List<PveAIBase>(PveAIManager.Instance.GetTeamList(FightTeam.TeamB));
			Assert.Equal(2, monsters.Count);
			CombatForm.CombatFormUnit unit = CombatTool.firstCache.curWeaponItem.curForm.units[0];
			int hp = monsters[0].FightData.curHp;
			Shoot(monsters[0], unit);
			Assert.True(monsters[0].FightData.curHp < hp, "the hit takes no HP");
			foreach (PveAIBase monster in monsters)
			{
				for (int i = 0; i < 20 && !monster.IsDie(); i++)
					Shoot(monster, unit);
				Assert.True(monster.IsDie(), "monster " + monster.name + " does not die");
			}
			Assert.Equal(2, PhotonTool.round.aTeamNum);
			Assert.Equal(2, PveAIManager.Instance.MainRole.FightData.killNum);

			Assert.True(Until(() => PhotonTool.roundState == RoundState.TotalEnded, 3000), "the mission does not end");
			Assert.Equal(FightTeam.TeamA, PhotonTool.round.winTeam);
			Assert.True(GameStaticData.PVPIsWin);
			Assert.True(Until(() => GameProData.Inst().player.me.gameGold == gold + 30, 3000), "the mission's gold is not paid");
			Assert.Equal(badges + 1, ServerItemData.Inst().GetPropItemData(2201).Num);

			CombatManager.LeftRoom();
			Assert.True(Until(() => GameStart.InMainMenu() && UIManager.GetInstance().curShownNormalWindow != null, 8000), "not back in the menu: " + Application.loadedLevelName);
			for (int i = 0; i < 3 && UIManager.GetInstance().curShownNormalWindow.GetID != HudType.WinMainMenu; i++)
			{
				GameStart.Press(GameObject.Find("/UIRoot").transform.Find("UIFixedWindowRoot/UITopBar/ReturnPanel/BtnReturn").gameObject);
				Until(() => false, 100);
			}
			Assert.Equal(HudType.WinMainMenu, UIManager.GetInstance().curShownNormalWindow.GetID);
		}
	}
}
