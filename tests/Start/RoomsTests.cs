// The rooms jobs from the main menu the shared start reached: the battle entry opens the mode and map window, a room
// created there opens the wait room with the game server's other account in it, and the start of the fight joins the
// room server's room and loads the map level; a room searched by number that is full, or by no number, is not joined.
using System;
using System.Threading;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;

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

		static bool Until(Func<bool> done, int ms = 3000)
		{
			return EngineHost.RunUntil(delegate
			{
				Thread.Sleep(2);
				return done();
			}, ms);
		}

		static void OpenCreateRoom()
		{
			Tap("UIRoot/UINormalWindowRoot/UIMainMenu/Root/MiddlePanel/FightModeSelect/ModeList/Grid/Pve/PveGobj");
			Assert.True(Until(() => GameStart.Shown(HudType.winCreateRoom_v1) != null), "the mode and map window is not shown");
		}

		// The top bar's return button until the main menu is the window shown.
		static void BackToMenu()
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
			Assert.Equal("Cid(ready)", Members("TeamRed"));

			Tap(WaitRoom + "Buttons/BtnChangeTroops");
			Assert.True(Until(() => Members("TeamRed") == "Tester Cid(ready)"), "the swap of team is not shown: " + Members("TeamRed"));
			// A fight needs both sides: back to the other side before the start.
			Tap(WaitRoom + "Buttons/BtnChangeTroops");
			Assert.True(Until(() => Members("TeamBlue") == "Tester"), "the swap back is not shown: " + Members("TeamBlue"));

			Tap(WaitRoom + "StartPanel/BtnStart");
			Assert.True(Until(() => Application.loadedLevelName == "LoadingScenceProgressScence", 8000), "the map level is not loading");
			Assert.Equal(room.ToString(), PhotonNetwork.room.name);
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene", 8000), "the map level is not loaded");

			// Back from the fight as the game comes back: out of the room server's room, the main menu loaded again.
			PhotonNetwork.LeaveRoom();
			Application.LoadLevel("MainMenu");
			Assert.True(Until(() => GameStart.InMainMenu() && UIManager.GetInstance().curShownNormalWindow != null, 8000), "not back in the menu");
			BackToMenu();
		}

		[Fact]
		public void AFullRoomOrNoNumberIsNotJoined()
		{
			OpenCreateRoom();
			Tap(CreateRoom + "Buttons/btnCreatRoom");
			Tap(CreateRoom + "NoticePanel/Mask/BtnSearch");
			Tap(CreateRoom + "SearchRoomPanel/BtnEnter");
			Assert.Contains(LanguageManager.GetText(LanguageKey.WINCREATEROOM_INPUT_ROOM_ID), InfoQueue.I.infos);

			// The other accounts' room, 1001, has its two places taken.
			Tap(CreateRoom + "Buttons/btnCreatRoom");
			Tap(CreateRoom + "NoticePanel/Mask/BtnSearch");
			foreach (string key in new[] { "1", "0", "0", "1" })
				Tap(CreateRoom + "SearchRoomPanel/Keys/" + key);
			Assert.Equal("1001", string.Concat(Array.ConvertAll(At(CreateRoom + "SearchRoomPanel/Digits").GetComponentsInChildren<UILabel>(), l => l.text)));
			Tap(CreateRoom + "SearchRoomPanel/BtnEnter");
			Until(() => false, 500);
			Assert.Null(GameProData.Inst().curSelectRoom);
			Assert.Null(GameStart.Shown(HudType.winWaitRoom_v1));
			Assert.NotNull(GameStart.Shown(HudType.winCreateRoom_v1));
			BackToMenu();
		}
	}
}
