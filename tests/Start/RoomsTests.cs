// The rooms jobs from the main menu the shared start reached: the battle entry opens the mode and map window, a room
// created there opens the wait room with the game server's other account in it, where a friend is invited, a line is
// said in the room's chat, a start as a team against another team is queued and cancelled, the side is swapped, and
// the start of the fight joins the room server's room and loads the map level; a quick match does so with the side
// matched; a room searched by number that is full, or by no number, is not joined, and one that waits is, its host
// starting the fight when the player is ready; the top bar's return leaves a wait room; a friend's invitation
// accepted joins its room; the co-op entry lists the raids the server holds, a raid team made there starts once the
// member not ready is kicked, loading the raid's map, as a raid alone does, a friend's raid team is joined from its
// invitation until the leader kicks, and the loadout before a raid equips a weapon; the referee, from the main menu's
// referee button, finds nobody by a number no one has, and watches the fight of a player found.
using System;
using System.Threading;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class RoomsTests
	{
		const string CreateRoom = "UIRoot/UINormalWindowRoot/winCreateRoom_v1/";
		const string WaitRoom = "UIRoot/UINormalWindowRoot/winWaitRoom_v1/Root/";

		public RoomsTests(MainMenuFixture game)
		{
			Assert.True(game.Reached, "the start stopped at " + game.StoppedAt);
		}

		// The shown object at a path from a root object; a tap on it and the frames its answer takes.
		internal static Transform At(string path)
		{
			Transform t = Showing(path);
			Assert.True(t != null, "no shown object at " + path);
			return t;
		}

		// The object at that path where it is shown, else null.
		static Transform Showing(string path)
		{
			int slash = path.IndexOf('/');
			Transform t = GameObject.Find("/" + path.Substring(0, slash)).transform.Find(path.Substring(slash + 1));
			return t != null && t.gameObject.activeInHierarchy ? t : null;
		}

		// The text of the label at that path, null until it is shown (a window's part the server's answer shows).
		static string Text(string path)
		{
			Transform t = Showing(path);
			return t == null ? null : t.GetComponent<UILabel>().text;
		}

		internal static void Tap(string path)
		{
			GameStart.Press(At(path).gameObject);
			Until(() => false, 100);
		}

		// The mode and map window with the team battle picked (the window keeps the mode picked last).
		internal static void OpenCreateRoom()
		{
			Tap("UIRoot/UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pve/PveGobj");
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoom_v1) != null), "the mode and map window is not shown");
			GameStart.Press(Array.Find(At(CreateRoom + "ModeList").GetComponentsInChildren<WinRoomCell>(), c => c.Mode != null && c.Mode.id == 4001).gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoom_v1).transform.Find("Maps/Grid/1") != null && GameStart.Shown(HudType.winCreateRoom_v1).transform.Find("Maps/Grid/1").gameObject.activeInHierarchy), "the team battle's maps are not offered");
		}

		// The top bar's return button until the main menu is the window shown.
		internal static void BackToMenu()
		{
			for (int i = 0; i < 3 && UIManager.GetInstance().curShownNormalWindow.GetID != HudType.WinMainMenu; i++)
				Tap("UIRoot/UIFixedWindowRoot/UITopBar/ReturnPanel/BtnReturn");
			Assert.Equal(HudType.WinMainMenu, UIManager.GetInstance().curShownNormalWindow.GetID);
		}

		static string Members(string team)
		{
			string names = "";
			foreach (PlayerItemByRoom item in At(WaitRoom + team).GetComponentsInChildren<PlayerItemByRoom>())
			{
				if (item.Data != null)
					names += item.Data.name.TrimEnd('\0') + (item.Data.state == 1 ? "(ready) " : " ");
			}
			return names.Trim();
		}

		[Fact]
		public void ARoomCreatedWaitsWithAnotherPlayerAndItsStartLoadsTheMap()
		{
			OpenCreateRoom();
			Tap(CreateRoom + "Maps/Grid/1");
			Tap(CreateRoom + "Buttons/btnCreatRoom");
			Tap(CreateRoom + "NoticePanel/Mask/BtnCreate");
			Assert.True(Until(() => GameStart.Shown(HudType.winWaitRoom_v1) != null), "the wait room is not shown");
			int room = GameStart.Game.Account.RoomId;
			Assert.Equal(room.ToString(), At(WaitRoom + "MapInfo/RoomId").GetComponent<UILabel>().text);
			Assert.Equal("Tester", Members("TeamBlue"));
			Assert.Equal("Team battle", At(WaitRoom + "MapInfo/Mode").GetComponent<UILabel>().text);
			Assert.Equal("Start", At(WaitRoom + "StartPanel/BtnStart/Label").GetComponent<UILabel>().text);
			Assert.Equal("Cid(ready)", Members("TeamRed"));

			// The online friend the server holds is offered and invited; the panel closes with the invitation sent.
			Tap(WaitRoom + "Buttons/BtnInvite");
			Assert.Equal("Customer Service", At(WaitRoom + "InvitePanel/Grid").GetComponentInChildren<CallFriendItem>().friendName.text);
			Tap(WaitRoom + "InvitePanel/Grid/FriendItem(Clone)");
			Tap(WaitRoom + "InvitePanel/OkButton");
			Assert.False(GameStart.Shown(HudType.winWaitRoom_v1).transform.Find("Root/InvitePanel").gameObject.activeSelf);

			// The room's chat, from the chat button's panel: a line said in the room comes back to it.
			Tap(WaitRoom + "Chat/HoverChat(Clone)/ChatBtn");
			Tap(WaitRoom + "Chat/HoverChat(Clone)/ChatPanel");
			Assert.True(Until(() => GameStart.Shown(HudType.WinNewChat) != null), "the chat is not shown");
			const string Chat = "UIRoot/UIPopUpWindowRoot/WinNewChat/";
			Assert.True(At(Chat + "Tabs/TabRoom").GetComponent<UIToggle>().value);
			At(Chat + "Send/Input").GetComponent<UIInput>().value = "ready?";
			Tap(Chat + "Send/BtnSend");
			Assert.True(Until(() => Array.Exists(At(Chat + "Info").GetComponentsInChildren<UILabel>(), l => l.text == "ready?")), "the line is not in the room's chat");
			Tap(Chat + "BtnClose");

			// As a team against another team: the start queues the room, which no team answers, and a second tap cancels.
			Tap(WaitRoom + "HomeownersClickPart/PartByTeamModel/btnTeamModel - FRIENDLY");
			Assert.True(Until(() => GameProData.Inst().curSelectRoom.isMatching == 1), "not set to play as a team");
			Tap(WaitRoom + "StartPanel/BtnStart");
			Assert.True(Until(() => GameProData.Inst().IsMatching && GameProData.Inst().curSelectRoom.roomState == 2), "not queued");
			Tap(WaitRoom + "StartPanel/BtnStart");
			Assert.True(Until(() => !GameProData.Inst().IsMatching && GameProData.Inst().curSelectRoom.roomState == 0), "still queued");
			Tap(WaitRoom + "HomeownersClickPart/PartByTeamModel/btnTeamModel - CO-OP");
			Assert.True(Until(() => GameProData.Inst().curSelectRoom.isMatching == 0), "not set back to fight in the room");

			Tap(WaitRoom + "Buttons/BtnChangeTroops");
			Assert.True(Until(() => Members("TeamRed") == "Tester Cid(ready)"), "the swap of team is not shown: " + Members("TeamRed"));
			// A fight needs both sides: back to the other side before the start.
			Tap(WaitRoom + "Buttons/BtnChangeTroops");
			Assert.True(Until(() => Members("TeamBlue") == "Tester"), "the swap back is not shown: " + Members("TeamBlue"));

			Tap(WaitRoom + "StartPanel/BtnStart");
			Assert.True(Until(MapLoaded, 8000), "the map level is not loaded: " + Application.loadedLevelName);
			Assert.Equal(room.ToString(), PhotonNetwork.room.name);

			BackFromTheFight();
		}

		// The match begins: the map's level (the maps' ScenceName) loaded with its CombatManager.
		static bool MapLoaded()
		{
			return Application.loadedLevelName == "CombatScene" && Combat.CombatManager.Inst != null;
		}

		// Back from the fight as the game leaves it (out of the room server's room, CombatManager.LeftRoom: back through
		// BattleToMainMenu), then out of the room as the wait room leaves one (WaitRoomManager.MainMenuReturn), to the menu.
		internal static void BackFromTheFight()
		{
			PhotonNetwork.LeaveRoom();
			Combat.CombatManager.LeftRoom();
			Assert.True(Until(() => InModeWindow(), 8000), "not back in the wait room or the mode window alone");
			new NetSendLeaveRoom();
			Assert.True(Until(() => GameProData.Inst().curSelectRoom == null), "still in the room");
			Until(() => false, 500);
			BackToMenu();
		}

		// The top bar's return destroys the wait room, whose end leaves the room (WinWaitRoom.BeforeDestroyWindow), back to
		// the mode and map window it was opened from.
		[Fact]
		public void TheTopBarsReturnLeavesTheWaitRoomForTheMenu()
		{
			OpenCreateRoom();
			Tap(CreateRoom + "Buttons/btnCreatRoom");
			Tap(CreateRoom + "NoticePanel/Mask/BtnCreate");
			Assert.True(Until(() => GameStart.Shown(HudType.winWaitRoom_v1) != null), "the wait room is not shown");
			Assert.NotEqual(0, GameStart.Game.Account.RoomId);
			Tap("UIRoot/UIFixedWindowRoot/UITopBar/ReturnPanel/BtnReturn");
			Assert.True(Until(() => GameStart.Game.Account.RoomId == 0 && GameProData.Inst().curSelectRoom == null), "still in the room");
			Assert.Equal(HudType.winCreateRoom_v1, UIManager.GetInstance().curShownNormalWindow.GetID);
			Assert.Null(UIManager.GetInstance().GetGameWindow(HudType.winWaitRoom_v1));
			BackToMenu();
		}

		// A friend's invitation to its room lights the top bar's invite button, whose list accepts it into the friend's room.
		[Fact]
		public void AFriendsInvitationAcceptedJoinsItsRoom()
		{
			GameStart.Game.InviteFromFriend();
			const string Button = "UIRoot/UIFixedWindowRoot/UITopBar/RightTop/InviteFriendBtn";
			Assert.True(Until(() => GameObject.Find("/UIRoot").transform.Find(Button.Substring(7)).gameObject.activeInHierarchy), "no invitation shown");
			Tap(Button);
			Assert.True(Until(() => GameStart.Shown(HudType.WinFriendInviteBattle) != null), "the invitations are not shown");
			const string Item = "UIRoot/UIPopUpWindowRoot/WinFriendInviteBattle/ScrollView/Grid/Item(Clone)/";
			Assert.Equal("Customer Service", At(Item + "Name").GetComponent<UILabel>().text.TrimEnd('\0'));
			Tap(Item + "BtnAccept");
			Assert.True(Until(() => GameStart.Shown(HudType.winWaitRoom_v1) != null), "the wait room is not shown");
			Assert.Null(GameStart.Shown(HudType.WinFriendInviteBattle));
			Assert.True(Until(() => Members("TeamRed") == "Customer Service" && Members("TeamBlue") == "Tester"), "the room's members: " + Members("TeamRed") + " / " + Members("TeamBlue"));
			Tap("UIRoot/UIFixedWindowRoot/UITopBar/ReturnPanel/BtnReturn");
			Assert.True(Until(() => GameProData.Inst().curSelectRoom == null), "still in the room");
			BackToMenu();
		}

		// The co-op entry opens the raids' window: the chapters the server holds listed, the first level's details shown.
		[Fact]
		public void TheCoOpWindowListsTheRaidsAndShowsTheFirstLevel()
		{
			Tap("UIRoot/UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pvp/PvpGobj");
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoomRaid) != null), "the co-op window is not shown");
			const string Raid = "UIRoot/UINormalWindowRoot/winCreateRoomRaid/";
			UILabel title = GameStart.Shown(HudType.winCreateRoomRaid).transform.Find("windowOther/topRightTitle/Title").GetComponent<UILabel>();
			Assert.True(Until(() => title.text == "Outpost-Harbour"), "no level shown: " + title.text);
			Transform chapter = At(Raid + "RaidList").GetComponentInChildren<WinRaidCell>().transform;
			Assert.Equal("Outpost", chapter.GetComponent<WinRaidCell>().cellName.text);
			Assert.Equal(new[] { "Harbour", "Depot" }, Array.ConvertAll(chapter.Find("AniRoot").GetComponentsInChildren<WinRaidCell>(), c => c.cellName.text));
			Assert.Contains("3/3", At(Raid + "Challenge/Times").GetComponent<UILabel>().text);
			BackToMenu();
		}

		static string[] Pay(Transform grid)
		{
			return Array.ConvertAll(grid.GetComponentsInChildren<RewardItem>(), r => r.TitleName.text + " " + r.TimeLbl.text);
		}

		// The co-op window's rewards button lists the levels' pay (16002's rewards, what a clear pays) by the chapter's kind:
		// alone each difficulty's, as a team its level's; the close button hides the list.
		[Fact]
		public void TheCoOpWindowsRewardsListTheLevelsPay()
		{
			Tap("UIRoot/UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pvp/PvpGobj");
			const string Raid = "UIRoot/UINormalWindowRoot/winCreateRoomRaid/";
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoomRaid) != null && Showing(Raid + "Buttons/BtnReward") != null), "no rewards button");
			Tap(Raid + "Buttons/BtnReward");
			Transform drops = At(Raid + "PveDropPanel");
			Assert.Equal("Drops (Solo)", drops.Find("Title").GetComponent<UILabel>().text);
			Assert.Equal(new[] { "gold X200", "EXP X100" }, Pay(drops.Find("Single/Normal/Grid")));
			Assert.Equal(new[] { "gold X400", "EXP X200" }, Pay(drops.Find("Single/Difficulty/Grid")));
			Assert.Equal(new[] { "gold X600", "EXP X300" }, Pay(drops.Find("Single/Purgatory/Grid")));
			Assert.False(drops.Find("Multi").gameObject.activeSelf);
			Tap(Raid + "PveDropPanel/BtnClose");
			Assert.False(drops.gameObject.activeSelf);

			GameStart.Press(Array.Find(At(Raid + "RaidList").GetComponentsInChildren<WinRaidCell>(), c => c.cellName.text == "Team").gameObject);
			Assert.True(Until(() => Text(Raid + "windowOther/topRightTitle/Title") == "Team-Bridge"), "the team level is not shown");
			Tap(Raid + "Buttons/BtnReward");
			Assert.True(Until(() => drops.Find("Multi").gameObject.activeSelf && !drops.Find("Single").gameObject.activeSelf), "the team's list is not shown");
			Assert.Equal("Drops (Team)", drops.Find("Title").GetComponent<UILabel>().text);
			Assert.Equal("Normal", drops.Find("Multi/Title/Title").GetComponent<UILabel>().text);
			Assert.Equal(new[] { "gold X200", "EXP X100" }, Pay(drops.Find("Multi/ScrollView/Grid")));
			Tap(Raid + "PveDropPanel/BtnClose");
			Assert.False(drops.gameObject.activeSelf);
			BackToMenu();
		}

		// The rewards of a chapter that is not its group's first (Depot, after Harbour) open with that chapter chosen.
		[Fact]
		public void TheRewardsOfTheSecondChapterOpenWithItChosen()
		{
			Tap("UIRoot/UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pvp/PvpGobj");
			const string Raid = "UIRoot/UINormalWindowRoot/winCreateRoomRaid/";
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoomRaid) != null && Showing(Raid + "Buttons/BtnReward") != null), "no rewards button");
			GameStart.Press(Array.Find(At(Raid + "RaidList").GetComponentsInChildren<WinRaidCell>(), c => c.cellName.text == "Depot").gameObject);
			Assert.True(Until(() => Text(Raid + "windowOther/topRightTitle/Title") == "Outpost-Depot"), "the depot is not shown");
			Tap(Raid + "Buttons/BtnReward");
			WinRaidCell[] cells = At(Raid + "PveDropPanel/ModeList").GetComponentsInChildren<WinRaidCell>();
			Assert.Equal(Color.white, Array.Find(cells, c => c.cellName.text == "Depot").cellName.color);
			Assert.NotEqual(Color.white, Array.Find(cells, c => c.cellName.text == "Harbour").cellName.color);
			Tap(Raid + "PveDropPanel/BtnClose");
			BackToMenu();
		}

		const string RaidTeam = "UIRoot/UINormalWindowRoot/WinRaidTeam/";

		// The co-op window with the team chapter chosen (its header's cell), and a team created for its level.
		static void CreateRaidTeam()
		{
			Tap("UIRoot/UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pvp/PvpGobj");
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoomRaid) != null), "the co-op window is not shown");
			const string Raid = "UIRoot/UINormalWindowRoot/winCreateRoomRaid/";
			Assert.True(Until(() => Array.Exists(At(Raid + "RaidList").GetComponentsInChildren<WinRaidCell>(), c => c.cellName.text == "Team")), "no team chapter");
			GameStart.Press(Array.Find(At(Raid + "RaidList").GetComponentsInChildren<WinRaidCell>(), c => c.cellName.text == "Team").gameObject);
			Assert.True(Until(() => Text(Raid + "windowOther/topRightTitle/Title") == "Team-Bridge"
				&& GameStart.Shown(HudType.winCreateRoomRaid).transform.Find("Buttons/BtnTeamJoin").gameObject.activeInHierarchy), "the team level is not shown");
			Tap(Raid + "Buttons/BtnTeamJoin");
			Assert.True(Until(() => GameStart.Shown(HudType.WinRaidTeam) != null), "the raid team is not shown");
		}

		static string RaidMembers()
		{
			string names = "";
			foreach (RaidInviteFriendItem item in At(RaidTeam + "Team/ScrollView/Grid").GetComponentsInChildren<RaidInviteFriendItem>())
			{
				if (item.mPlayerId != 0)
					names += item.PlayerName.text.TrimEnd('\0') + (item.HasReadyFlag.gameObject.activeSelf ? "(ready) " : " ");
			}
			return names.Trim();
		}

		// A raid team: the account looking for a team joins it, not ready, so the start is refused; a call for team-mates
		// goes to the world chat, once; the one not ready kicked, and a friend invited, the team starts: matched
		// (WinMatchPve), it joins the room server's room and loads the raid's map. Back from the fight the team is shown
		// again, and the top bar's return leaves it.
		[Fact]
		public void ARaidTeamKicksTheMemberNotReadyAndItsStartLoadsTheMap()
		{
			CreateRaidTeam();
			Assert.True(Until(() => RaidMembers() == "Tester(ready) Ann"), "the team: " + RaidMembers());
			Assert.Equal("A golem blocks the bridge: bring a team", At(RaidTeam + "Boss/Desc").GetComponent<UILabel>().text);
			Assert.Equal(GameStart.Game.Account.UserId.ToString(), At(RaidTeam + "Team/TeamId").GetComponent<UILabel>().text);
			Tap(RaidTeam + "Buttons/BtnStart");
			Assert.True(Noticed("Not every member is ready"), "the start is not refused");
			// The leader's level list lists the team raids (kind 2, the code's RaidChapterType.HARD), the first picked; confirmed,
			// it closes.
			Tap(RaidTeam + "Buttons/BtnSelectLevel");
			Transform levels = GameStart.Shown(HudType.WinRaidTeam).transform.Find("RaidLevels");
			Assert.True(Until(() => levels.gameObject.activeSelf && levels.Find("Maps/Grid/4003/Label") != null), "the level list lists no team raid");
			Assert.Equal("Bridge", levels.Find("Maps/Grid/4003/Label").GetComponent<UILabel>().text);
			Tap(RaidTeam + "RaidLevels/BtnConfirm");
			Assert.True(Until(() => !levels.gameObject.activeSelf), "the level list stays");

			// A call for a tank goes to the world chat; a second one so soon is refused.
			Tap(RaidTeam + "Buttons/BtnRecruit");
			Tap(RaidTeam + "Recruit/MT");
			Tap(RaidTeam + "Recruit/BtnOK");
			Assert.True(Until(() => GameProData.Inst().chatManager.ChatList[NewChat.part.ChatType.Chat_ALL].Exists(c => c.message == "Team up for Bridge (Normal): Tank wanted")), "no call in the world chat");
			Tap(RaidTeam + "Buttons/BtnRecruit");
			Tap(RaidTeam + "Recruit/BtnOK");
			Assert.True(Until(() => Notices().Exists(i => i.StartsWith("Wait "))), "a second call is not refused");

			// Ann's place pressed, the kick button shows where the finger lifts.
			RaidInviteFriendItem ann = Array.Find(At(RaidTeam + "Team/ScrollView/Grid").GetComponentsInChildren<RaidInviteFriendItem>(), i => i.PlayerName.text.TrimEnd('\0') == "Ann");
			Assert.Contains("Desert Skin", ann.SkinLbl.text);
			Touches.Down(ann.gameObject);
			Until(() => false, 1);
			Touches.Up(ann.gameObject);
			Assert.True(Until(() => GameStart.Shown(HudType.WinRaidTeam).transform.Find("Team/BtnKick").gameObject.activeSelf, 5), "no kick button");
			Tap(RaidTeam + "Team/BtnKick");
			Assert.True(Until(() => RaidMembers() == "Tester(ready)"), "the team: " + RaidMembers());

			// The online friend invited from the invite window joins.
			Tap(RaidTeam + "Buttons/BtnInvite");
			Assert.True(Until(() => GameStart.Shown(HudType.WinInviteFriend) != null), "the invite window is not shown");
			InviteFriendBattleItem friend = Array.Find(GameStart.Shown(HudType.WinInviteFriend).GetComponentsInChildren<InviteFriendBattleItem>(), i => i.PlayerNameLbl.text == "Customer Service");
			GameStart.Press(friend.transform.Find("BtnInvite").gameObject);
			Assert.True(Until(() => RaidMembers() == "Tester(ready) Customer Service(ready)"), "the team: " + RaidMembers());
			Tap("UIRoot/UIPopUpWindowRoot/WinInviteFriend/BtnClose");

			int fights = GameStart.Game.Account.RaidFightsLeft[4003];
			Tap(RaidTeam + "Buttons/BtnStart");
			Assert.True(Until(() => GameStart.Shown(HudType.WinMatchPve) != null), "the match is not shown");
			Assert.True(Until(() => Array.Exists(GameStart.Shown(HudType.WinMatchPve).GetComponentsInChildren<MatchPvePlayerItem>(), p => p.PlayerNameLbl.text.TrimEnd('\0') == "Customer Service")), "the team matched is not shown");
			Assert.True(Until(() => Application.loadedLevelName == MapOf(GameProData.Inst().enterFifhtByRoomData), 8000), "the map level is not loaded: " + Application.loadedLevelName);
			Assert.Equal(GameProData.Inst().enterFifhtByRoomData.id.ToString(), PhotonNetwork.room.name);
			Assert.Equal(fights - 1, GameStart.Game.Account.RaidFightsLeft[4003]);

			PhotonNetwork.LeaveRoom();
			Combat.CombatManager.LeftRoom();
			Assert.True(Until(() => Application.loadedLevelName == "MainMenu" && GameStart.Shown(HudType.WinRaidTeam) != null, 8000), "the team is not shown again");
			Tap("UIRoot/UIFixedWindowRoot/UITopBar/ReturnPanel/BtnReturn");
			Assert.True(Until(() => GameStart.Game.Account.RaidTeam.Count == 0), "still in the team");
			BackToMenu();
		}

		// The co-op window's loadout before the fight (FightBefore, with the warehouse's weapons panel in its view): the
		// bag's weapons listed, one equipped into the loadout as the server answers, once more refused; saving goes back
		// to the raids.
		[Fact]
		public void TheLoadoutBeforeARaidEquipsAWeapon()
		{
			Tap("UIRoot/UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pvp/PvpGobj");
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoomRaid) != null), "the co-op window is not shown");
			const string Raid = "UIRoot/UINormalWindowRoot/winCreateRoomRaid/";
			Assert.True(Until(() => Text(Raid + "windowOther/topRightTitle/Title") == "Outpost-Harbour"), "no level shown");
			Tap(Raid + "Buttons/BtnFightBefore");
			Assert.True(Until(() => GameStart.Shown(HudType.FightBefore) != null), "the loadout is not shown");
			const string Before = "UIRoot/UINormalWindowRoot/fightBefore/";
			Assert.NotNull(At(Before + "WeaponsPanel").GetComponent<WeaponsPanel>());
			Func<string, ContrastItem> item = id => At(Before + "Container/Equips/Grid/" + id).GetComponent<ContrastItem>();
			// A rifle not in the loadout (the other tests may have equipped some), into the slot the panel picks.
			string rifle = Array.Find(new[] { "9001", "9002", "9003" }, id => !item(id).ReadyEquip.gameObject.activeSelf);
			int[][] before = Array.ConvertAll(GameStart.Game.Account.Loadouts, g => (int[])g.Clone());
			Tap(Before + "Container/Equips/Grid/" + rifle + "/BtnEquip");
			Assert.True(Until(() => item(rifle).ReadyEquip.gameObject.activeSelf), "the rifle is not equipped");
			int group = 0;
			while (Array.IndexOf(GameStart.Game.Account.Loadouts[group], int.Parse(rifle)) < 0 || Array.IndexOf(before[group], int.Parse(rifle)) >= 0)
				group++;
			int slot = Array.IndexOf(GameStart.Game.Account.Loadouts[group], int.Parse(rifle));
			int replaced = before[group][slot];
			// Once more into the slot it holds: refused.
			Tap(Before + "Container/Equips/Grid/" + rifle + "/BtnEquip");
			Assert.True(Noticed("That is in this slot already"), "not refused");

			// The weapon it replaced back in its place, as the other tests have it; saving returns to the raids.
			if (replaced != 0)
			{
				Tap(Before + "Container/Equips/Grid/" + replaced + "/BtnEquip");
				Assert.True(Until(() => GameStart.Game.Account.Loadouts[group][slot] == replaced), "the weapon replaced is not back");
			}
			Tap(Before + "Container/BtnSave");
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoomRaid) != null), "not back at the raids");
			BackToMenu();
		}

		// A friend's invitation to its raid team, from the top bar's invite button, joins it: the team shows its level and
		// both; the start is the leader's only. Kicked by the leader, the player is told and the team window closes.
		[Fact]
		public void AFriendsRaidTeamIsJoinedFromItsInvitationUntilTheLeaderKicks()
		{
			GameStart.Game.InviteToRaidTeam();
			const string Button = "UIRoot/UIFixedWindowRoot/UITopBar/RightTop/InviteFriendBtn";
			Assert.True(Until(() => GameObject.Find("/UIRoot").transform.Find(Button.Substring(7)).gameObject.activeInHierarchy), "no invitation shown");
			Tap(Button);
			Assert.True(Until(() => GameStart.Shown(HudType.WinFriendInviteBattle) != null), "the invitations are not shown");
			const string Item = "UIRoot/UIPopUpWindowRoot/WinFriendInviteBattle/ScrollView/Grid/Item(Clone)/";
			Assert.Equal("Customer Service", At(Item + "Name").GetComponent<UILabel>().text.TrimEnd('\0'));
			Tap(Item + "BtnAccept");
			Assert.True(Until(() => GameStart.Shown(HudType.WinRaidTeam) != null), "the raid team is not shown");
			Assert.True(Until(() => RaidMembers() == "Customer Service(ready) Tester(ready)"), "the team: " + RaidMembers());
			Assert.True(Until(() => Text(RaidTeam + "Title/Level") == "Bridge"), "the team's level is not shown");
			Tap(RaidTeam + "Buttons/BtnStart");
			Assert.True(Noticed("Only the leader can do that"), "the start is not refused");

			GameStart.Game.KickFromRaidTeam();
			Assert.True(Until(() => GameStart.Shown(HudType.WinRaidTeam) == null), "still in the team window");
			Assert.True(Noticed("You were removed from the team"), "not told of the kick");
			BackToMenu();
		}

		// A raid alone, from the co-op window's start: matched (WinMatchPve), it loads the raid's map; back from the fight,
		// the raids are shown again.
		[Fact]
		public void ARaidAloneStartsAndLoadsTheMap()
		{
			Tap("UIRoot/UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pvp/PvpGobj");
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoomRaid) != null), "the co-op window is not shown");
			const string Raid = "UIRoot/UINormalWindowRoot/winCreateRoomRaid/";
			Assert.True(Until(() => Text(Raid + "windowOther/topRightTitle/Title") == "Outpost-Harbour"), "no level shown");
			int fights = GameStart.Game.Account.RaidFightsLeft[4001];
			Tap(Raid + "Buttons/BtnFastJoin");
			Assert.True(Until(() => GameStart.Shown(HudType.WinMatchPve) != null), "the match is not shown");
			Assert.True(Until(() => Application.loadedLevelName == MapOf(GameProData.Inst().enterFifhtByRoomData), 8000), "the map level is not loaded: " + Application.loadedLevelName);
			Assert.Equal(GameProData.Inst().enterFifhtByRoomData.id.ToString(), PhotonNetwork.room.name);
			Assert.Equal(fights - 1, GameStart.Game.Account.RaidFightsLeft[4001]);
			PhotonNetwork.LeaveRoom();
			Combat.CombatManager.LeftRoom();
			Assert.True(Until(() => Application.loadedLevelName == "MainMenu" && GameStart.Shown(HudType.winCreateRoomRaid) != null, 8000), "the raids are not shown again");
			BackToMenu();
		}

		static string MapOf(RoomData room)
		{
			return room == null ? null : XmlsManager.Inst.xmlMap.getDataById(room.mapId.ToString()).ScenceName;
		}

		[Fact]
		public void AQuickMatchShowsBothSidesAndLoadsTheMap()
		{
			OpenCreateRoom();
			// Pressed without Tap's 100 frames: the match window shows both sides for 2.5 s, until the loading level clears the
			// lobby's windows.
			GameStart.Press(At(CreateRoom + "Buttons/btnFastJoin").gameObject);
			string[] sides = null;
			Assert.True(Until(() =>
			{
				UIBaseWindow match = GameStart.Shown(HudType.WinMatch);
				PlayerItemByRoom[] items = match != null ? Array.ConvertAll(match.GetComponentsInChildren<MatchVsTeamPanel>(), p => p.GetComponentInChildren<PlayerItemByRoom>()) : null;
				if (items != null && items.Length == 2 && Array.TrueForAll(items, i => i != null && i.Data != null))
					sides = Array.ConvertAll(items, i => i.Data.name.TrimEnd('\0'));
				return sides != null;
			}, 8000), "the match does not show both sides");
			Assert.True(Until(MapLoaded, 8000), "the map level is not loaded: " + Application.loadedLevelName);
			Assert.Equal(new[] { GameStart.Game.Account.Name, "Ben" }, sides);
			Assert.Equal(GameStart.Game.Account.RoomId.ToString(), PhotonNetwork.room.name);
			BackFromTheFight();
		}

		[Fact]
		public void TheRefereeFindsNobodyByANumberNoOneHasAndWatchesThePlayerFound()
		{
			Tap("UIRoot/UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/JudgeBtn");
			Assert.True(Until(() => GameStart.Shown(HudType.WinJudgeSearch) != null), "the referee's window is not shown");
			const string Judge = "UIRoot/UIPopUpWindowRoot/WinJudgeSearch/";
			At(Judge + "PlayerId").GetComponent<UIInput>().value = "424242";
			Tap(Judge + "BtnPlayer");
			Assert.True(Noticed("No player with that number is in a fight"), "not told");
			Until(() => false, 300);
			Assert.NotEqual(Combat.Enum.Judge.Judge, Combat.Data.JudgePlayer.Inst.mode);

			// Ann (20001) fights in the other accounts' room, 1001.
			At(Judge + "PlayerId").GetComponent<UIInput>().value = "20001";
			Tap(Judge + "BtnPlayer");
			Assert.True(Until(MapLoaded, 8000), "the map level is not loaded: " + Application.loadedLevelName);
			Assert.Equal(Combat.Enum.Judge.Judge, Combat.Data.JudgePlayer.Inst.mode);
			Assert.Equal(20001, Combat.Data.JudgePlayer.Inst.defTarPlayerId);
			Assert.Equal("1001", PhotonNetwork.room.name);
			Combat.Data.JudgePlayer.Inst.mode = Combat.Enum.Judge.None;
			BackFromTheFight();
		}

		[Fact]
		public void AFullRoomOrNoNumberIsNotJoinedAWaitingOneIsAndStartsWhenThePlayerIsReady()
		{
			OpenCreateRoom();
			Tap(CreateRoom + "Buttons/btnCreatRoom");
			Tap(CreateRoom + "NoticePanel/Mask/BtnSearch");
			Tap(CreateRoom + "SearchRoomPanel/BtnEnter");
			Assert.True(Noticed("Enter a room number"), "no number asked for");
			Tap(CreateRoom + "Buttons/btnCreatRoom");
			Tap(CreateRoom + "NoticePanel/Mask/BtnSearch");
			foreach (string key in new[] { "clear", "9", "9", "9", "9" })
				Tap(CreateRoom + "SearchRoomPanel/Keys/" + key);
			Tap(CreateRoom + "SearchRoomPanel/BtnEnter");
			Assert.True(Noticed("There is no room with that number"), "not told there is no such room");

			// The other accounts' room, 1001, has its two places taken.
			Tap(CreateRoom + "Buttons/btnCreatRoom");
			Tap(CreateRoom + "NoticePanel/Mask/BtnSearch");
			foreach (string key in new[] { "clear", "1", "0", "0", "1" })
				Tap(CreateRoom + "SearchRoomPanel/Keys/" + key);
			Assert.Equal("1001", string.Concat(Array.ConvertAll(At(CreateRoom + "SearchRoomPanel/Digits").GetComponentsInChildren<UILabel>(), l => l.text)));
			Tap(CreateRoom + "SearchRoomPanel/BtnEnter");
			Assert.True(Noticed("This room is full"), "not told the room is full");
			Until(() => false, 500);
			Assert.Null(GameProData.Inst().curSelectRoom);
			Assert.Null(GameStart.Shown(HudType.winWaitRoom_v1));
			Assert.NotNull(GameStart.Shown(HudType.winCreateRoom_v1));

			// Dan waits in room 1002; the number typed before is still there.
			Tap(CreateRoom + "Buttons/btnCreatRoom");
			Tap(CreateRoom + "NoticePanel/Mask/BtnSearch");
			foreach (string key in new[] { "clear", "1", "0", "0", "2" })
				Tap(CreateRoom + "SearchRoomPanel/Keys/" + key);
			Tap(CreateRoom + "SearchRoomPanel/BtnEnter");
			Assert.True(Until(() => GameStart.Shown(HudType.winWaitRoom_v1) != null), "the wait room is not shown");
			Assert.True(Until(() => Members("TeamRed") == "Dan" && Members("TeamBlue") == "Tester"), "the room's members: " + Members("TeamRed") + " / " + Members("TeamBlue"));
			Tap(WaitRoom + "StartPanel/BtnReady");
			Assert.True(Until(MapLoaded, 8000), "the map level is not loaded: " + Application.loadedLevelName);
			Assert.Equal("1002", PhotonNetwork.room.name);
			BackFromTheFight();
		}
	}
}
