// A team deathmatch from a room, against another player's client: the wait room's start loads the map level, where the
// room's mode (Ath) picks CombatModeAth and the player enters the room server's fight and is born. The room's other
// account (Cid, the other side) joins the room server's room as a client does: it enters the fight, gets ready, and its
// player is made here from its instantiation and reborn RPC, the room server starting the round. Its hit lowers the
// player's hp, its second hit kills, which counts for its side by the mode's rules; its kill report ends the fight (the
// mode's kills reached): the player has lost, the fight's gold is paid; the result's leave goes back through
// BattleToMainMenu to the main menu.
using System;
using Combat;
using Combat.Controller;
using Combat.Enum;
using Combat.Game;
using CSUI.Core;
using FightPlayerData = Fighting.FightPlayerData;
using FightPlayerDataManager = Fighting.FightPlayerDataManager;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class MatchTests
	{
		const string CreateRoom = "UIRoot/UINormalWindowRoot/winCreateRoom_v1/";
		const string WaitRoom = "UIRoot/UINormalWindowRoot/winWaitRoom_v1/Root/";

		public MatchTests(MainMenuFixture game)
		{
			Assert.True(game.Reached, "the start stopped at " + game.StoppedAt);
		}

		static Transform At(string path)
		{
			int slash = path.IndexOf('/');
			Transform t = GameObject.Find("/" + path.Substring(0, slash)).transform.Find(path.Substring(slash + 1));
			Assert.True(t != null && t.gameObject.activeInHierarchy, "no shown object at " + path);
			return t;
		}

		static void Tap(string path)
		{
			GameStart.Press(At(path).gameObject);
			Until(() => false, 100);
		}

		[Fact]
		public void ATeamDeathmatchAgainstAnotherPlayerIsWonByTheKillsItNeeds()
		{
			Tap("UIRoot/UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pve/PveGobj");
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoom_v1) != null), "the mode and map window is not shown");
			Tap(CreateRoom + "Maps/Grid/1");
			Tap(CreateRoom + "Buttons/btnCreatRoom");
			Tap(CreateRoom + "NoticePanel/Mask/BtnCreate");
			Assert.True(Until(() => GameStart.Shown(HudType.winWaitRoom_v1) != null), "the wait room is not shown");
			Tap(WaitRoom + "StartPanel/BtnStart");
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && CombatManager.Inst != null, 8000), "the map level is not loaded: " + Application.loadedLevelName);
			Assert.IsType<CombatModeAth>(CombatManager.Inst.mode);
			Assert.True(Until(() => CombatTool.first != null, 3000), "the player is not born");
			FightController me = (FightController)CombatTool.first;
			FightPlayerData mine = FightPlayerDataManager.Inst.GetPlayer(me.ID);
			int gold = GameProData.Inst().player.me.gameGold;

			RoomPeer cid = RoomPeer.Join(PhotonNetwork.room.name, "Cid", "20003");
			Assert.Contains(cid.Received, r => (string)r[0] == "Instantiate" && (string)r[1] == "FPSNet");
			cid.RaiseEvent(103, new object[] { (byte)FightTeam.TeamB, "Cid", 0, 1, (byte)0, 0, (byte)0, 0, 0, (byte)0 });
			cid.RaiseEvent(121, null);
			Transform spawn = GameObject.Find("RoomSpawnPoints").GetComponentsInChildren<BattleSpawnPoint>()[1].transform;
			int view = cid.Instantiate("FPSNet", spawn.position, spawn.rotation);
			object[] reborn = { spawn.position, spawn.eulerAngles, me.skin.curID, FightTeam.TeamB, 100, 100, 0, new int[3], -1, -1, -1, -1, RebornState.PLAYER_REBORN };
			cid.RPC(view, "Sync_Reborn", PhotonTargets.ReplaceCacheOther, reborn);
			Assert.True(Until(() => PhotonTool.roundState == RoundState.Playing && BasicController.Get(cid.ID) != null && !mine.god, 3000), "no round against the other player: " + PhotonTool.roundState);
			Assert.Equal(CtrlMode.Third, ((FightController)BasicController.Get(cid.ID)).ctrlMode);
			Assert.Equal("Cid", FightPlayerDataManager.Inst.GetPlayer(cid.ID).playerName);

			int hp = mine.curHp;
			cid.RPC(me.view.viewID, "Sync_DoDamage", PhotonTargets.AllViaServer, Hit(me.ID, 30));
			Assert.True(Until(() => mine.curHp == hp - 30, 200), "the hit is not taken: " + mine.curHp);
			cid.RPC(me.view.viewID, "Sync_DoDamage", PhotonTargets.AllViaServer, Hit(me.ID, 1000));
			Assert.True(Until(() => mine.isDead, 200), "the player is not killed: " + mine.curHp);
			Assert.Equal(1, FightPlayerDataManager.Inst.GetPlayer(cid.ID).killNum);
			Assert.Equal(1, mine.deaths);
			Assert.Equal(new[] { 0, 1 }, new[] { PhotonTool.round.aTeamNum, PhotonTool.round.bTeamNum });

			cid.RaiseEvent(21, new object[] { FightPlayerDataManager.Inst.GetPlayer(cid.ID).score });
			Assert.True(Until(() => GameRunningData.Instance.fightState == FightState.Finish && GameProData.Inst().player.me.gameGold == gold + 10, 1000), "the fight does not end with its gold: " + PhotonTool.roundState);
			Assert.Equal(RoundState.TotalEnded, PhotonTool.roundState);
			Assert.Equal(FightTeam.TeamB, PhotonTool.round.winTeam);
			Assert.False(GameStaticData.PVPIsWin);

			GameRunningData.Instance.exitGame(true);
			Assert.True(Until(() => GameStart.InMainMenu() && UIManager.GetInstance().curShownNormalWindow != null, 8000), "not back in the menu");
			Assert.Equal(HudType.WinMainMenu, UIManager.GetInstance().curShownNormalWindow.GetID);
			Assert.Equal(0, GameStart.Game.Account.RoomId);
			cid.Leave();
		}

		// A hit as the shooter's client sends it (CombatTool.Rpc_DoDamage): damage, the target's armour, head shot, form,
		// shooter (the room fills it), target, ...
		static object[] Hit(int target, int damage)
		{
			return new object[] { damage, 0, 0, 0, false, 0, -1, target, -1, (byte)0, (byte)0, 0, DeadType.Normal, false };
		}
	}
}
