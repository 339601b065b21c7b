// The social jobs from the main menu, as the player taps them, against the game server stand-in's other players:
// friends (search, a search for no name, ask, accept, follow, sorted by records and online first, shown again after an empty list); chat (a private line to customer service, answered, its
// player muted from the line's menu,
// a world line, an empty line, a muted account, the all-chat window opening on a player); mail (read, claim one and
// all: the gold on the top bar, the item in the bag; a customer-service mail without a title, then one answered);
// guild (created and left on the server, its data refreshing the guild panels through ProxyGuild; the guild window
// creating one, its help (table guildhelp), a player's request to join accepted, the member appointed, its
// statement set, leaving it; another player's guild asked to join from the recommended guilds, one whose level the
// player lacks refused); loudspeaker (not below level 10; a line that takes a loudspeaker from the bag and runs
// on the top bar's marquee, which closes and opens again for a second line).
using System;
using System.Collections.Generic;
using Broadcast;
using System.Threading;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class SocialTests
	{
		readonly MainMenuFixture m_Game;

		public SocialTests(MainMenuFixture game)
		{
			m_Game = game;
		}

		// Frames for a while, as long as the server takes to answer a request that should have gone out.
		static void Pause()
		{
			EngineHost.RunUntil(delegate
			{
				Thread.Sleep(2);
				return false;
			}, 300);
		}

		static void Frames(int count)
		{
			int end = Time.frameCount + count;
			Until(delegate { return Time.frameCount >= end; });
		}

		// The shown object at the path; of children that share a name, the active one.
		static Transform Shown(Transform root, string path)
		{
			Transform t = root;
			foreach (string name in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t)
					if (child.name == name && (next == null || child.gameObject.activeSelf))
						next = child;
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		static void Tap(Transform root, string path)
		{
			Transform t = Shown(root, path);
			Assert.True(t != null && t.gameObject.activeInHierarchy, path + " is not shown");
			GameStart.Press(t.gameObject);
		}

		// The window that the top bar's button opens.
		static Transform Open(string button, HudType window)
		{
			Tap(GameStart.Shown(HudType.Hud_TopBar).transform, "RightTop/" + button);
			Assert.True(Until(delegate { return GameStart.Shown(window) != null; }), window + " is not shown");
			Frames(20);
			return GameStart.Shown(window).transform;
		}

		// The top bar's return button, as the player leaves a window for the main menu, after the tips shown are read.
		static void BackToMenu()
		{
			TipSystem.Elem tip = Array.Find(TipSystem.Inst.winList, delegate(TipSystem.Elem e) { return e.type == TipType.DEFAULT; });
			for (int i = 0; i < 5 && tip.win.gameObject.activeInHierarchy; i++)
			{
				GameStart.Press(((TipDefualt)tip.win).btn);
				Frames(3);
			}
			Tap(GameStart.Shown(HudType.Hud_TopBar).transform, "ReturnPanel/BtnReturn");
			Assert.True(Until(delegate { return GameStart.Shown(HudType.WinMainMenu) != null; }), "not back in the main menu");
			// The window left goes at the frame's end, before the player's next tap (its OnDestroy releases the
			// listeners of its keys, a new one's too).
			Frames(1);
		}

		// The names on the shown rows under the grid.
		static string Names(Transform grid)
		{
			string names = "";
			foreach (Transform row in grid)
				if (row.gameObject.activeSelf && row.Find("Name") != null)
					names += row.Find("Name").GetComponent<UILabel>().text + ";";
			return names;
		}

		[Fact]
		public void FriendsAreFoundAskedAndAcceptedFromTheFriendWindow()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Transform win = Open("FriendButton", HudType.winFriend);
			Transform found = win.Find("OtherScrollView/Grid");
			Tap(win, "Tabs/TabSearch");
			// Dan, one of the players the rooms bring, found at its level.
			win.Find("InputText").GetComponent<UIInput>().value = "dan";
			Tap(win, "BtnSearch");
			Assert.True(Until(delegate { return Names(found) == "Dan;"; }), "search: " + Names(found));
			Assert.NotEqual("LV.0", found.Find("FriendAddItem/Level").GetComponent<UILabel>().text);
			win.Find("InputText").GetComponent<UIInput>().value = "ali";
			Tap(win, "BtnSearch");
			Assert.True(Until(delegate { return Names(found) == "Alice;"; }), "search: " + Names(found));
			win.Find("InputText").GetComponent<UIInput>().value = "";
			Tap(win, "BtnSearch");
			Pause();
			Assert.Equal("Alice;", Names(found));

			Tap(found, "FriendAddItem/BtnAdd");
			Assert.True(Until(delegate { return GameProData.Inst().mFriendManager.CheckIsInFriendList(10012); }), "Alice did not accept");
			Tap(win, "Tabs/TabApply");
			Assert.True(Until(delegate { return Names(found) == "Bob;"; }), "applications: " + Names(found));
			Tap(found, "FriendApplyItem/BtnAgree");
			Assert.True(Until(delegate { return GameProData.Inst().mFriendManager.CheckIsInFriendList(10013); }), "Bob's friend data did not come");
			Tap(win, "Tabs/TabFriend");
			Transform friends = win.Find("LoopScrollView/Grid");
			Assert.True(Until(delegate { return Names(friends).Contains("Alice;") && Names(friends).Contains("Bob;"); }), "friends: " + Names(friends));
			Assert.Contains(10012, GameStart.Game.Account.Friends);
			Assert.Contains(10013, GameStart.Game.Account.Friends);

			// Bob's row: online and idle (state 0), its button offering what the follow state switches to.
			Transform bob = null;
			foreach (Transform row in friends)
				if (row.gameObject.activeSelf && row.Find("Name").GetComponent<UILabel>().text == "Bob")
					bob = row;
			Assert.Equal("Online", bob.Find("Online").GetComponent<UILabel>().text);
			Assert.Equal("Idle", bob.Find("State").GetComponent<UILabel>().text);
			Assert.Equal("Follow", bob.Find("Follow/Label").GetComponent<UILabel>().text);
			Tap(bob, "Follow");
			Assert.True(Until(delegate { return GameProData.Inst().mFriendManager.mFriendList[10013].isfollow == 1; }), "Bob is not followed");
			Assert.True(Until(delegate { return bob.Find("Follow/Label").GetComponent<UILabel>().text == "Unfollow"; }), "the button still offers the follow");
			Assert.Contains(10013, GameStart.Game.Account.Followed);
			Tap(friends, "0");
			GameStart.Press(bob.gameObject);
			Assert.False(friends.Find("0").GetComponent<UIToggle>().value, "the row tapped before is still chosen");

			// Sorted by rank, by PVP record and online first, Bob (his records on his row; added after Alice) is above her.
			foreach (string[] sort in new[] { new[] { "2", "Rank: 2" }, new[] { "3", "Wins: 6" }, new[] { "0", "" } })
			{
				Tap(win, "Sort/PopupList");
				GameStart.Press(win.Find("Sort/Drop-down List").GetChild(int.Parse(sort[0])).gameObject);
				string rows = "";
				Assert.True(Until(delegate
				{
					rows = "";
					foreach (Transform row in friends)
						if (row.gameObject.activeSelf && row.Find("Info") != null)
							rows += row.Find("Name").GetComponent<UILabel>().text + " " + row.Find("Info").GetComponent<UILabel>().text + ";";
					return rows.Contains("Bob " + sort[1] + ";") && rows.IndexOf("Bob ") < rows.IndexOf("Alice ");
				}), "sort " + sort[0] + ": " + rows);
			}
			BackToMenu();
		}

		// The sort list opens on a tap with its items, and the item picked shows on it and orders the friends after
		// customer service (by level: each row's level not above the one before).
		[Fact]
		public void TheFriendsAreOrderedByTheItemPickedFromTheSortList()
		{
			Transform win = Open("FriendButton", HudType.winFriend);
			Tap(win, "Sort/PopupList");
			Transform list = win.Find("Sort/Drop-down List");
			Assert.True(list != null, "the sort list does not open");
			string items = "";
			foreach (Transform item in list)
				items += item.GetComponent<UILabel>().text + ";";
			Assert.Equal(LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_0) + ";" + LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_1) + ";"
				+ LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_2) + ";" + LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_3) + ";", items);
			GameStart.Press(list.GetChild(1).gameObject);
			Assert.Equal(LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_1), win.Find("Sort/PopupList/Label").GetComponent<UILabel>().text);
			Assert.Equal(WinFriend.EFriendSort.Level, WinFriend.currEFriendSort);
			Assert.True(Until(delegate { return win.Find("Sort/Drop-down List") == null; }), "the sort list stays open");
			FriendManager friends = GameProData.Inst().mFriendManager;
			Transform grid = win.Find("LoopScrollView/Grid");
			Assert.True(Until(delegate
			{
				int shown = 0, last = int.MaxValue;
				foreach (Transform row in grid)
				{
					if (!row.gameObject.activeSelf || row.Find("Name") == null || shown++ < friends.mServiceFriendList.Count)
						continue;
					int level = int.Parse(row.Find("Level").GetComponent<UILabel>().text.Substring("LV.".Length));
					if (level > last)
						return false;
					last = level;
				}
				return shown == friends.mFriendList.Count;
			}), "not ordered by level: " + Names(grid));

			Tap(win, "Sort/PopupList");
			GameStart.Press(win.Find("Sort/Drop-down List").GetChild(0).gameObject);
			Assert.Equal(WinFriend.EFriendSort.OnLine, WinFriend.currEFriendSort);

			// With no friends yet (as before the server's friend data comes) the grid hides; a pick with them shows it again.
			Dictionary<int, FriendData> held = friends.mFriendList, service = friends.mServiceFriendList;
			friends.mFriendList = new Dictionary<int, FriendData>();
			friends.mServiceFriendList = new Dictionary<int, FriendData>();
			try
			{
				Tap(win, "Sort/PopupList");
				GameStart.Press(win.Find("Sort/Drop-down List").GetChild(1).gameObject);
				Assert.True(Until(delegate { return !grid.gameObject.activeSelf; }), "the grid shows with no friends");
			}
			finally
			{
				friends.mFriendList = held;
				friends.mServiceFriendList = service;
			}
			Tap(win, "Sort/PopupList");
			GameStart.Press(win.Find("Sort/Drop-down List").GetChild(0).gameObject);
			Assert.True(Until(delegate { return grid.gameObject.activeSelf && Names(grid) != ""; }), "the friends' grid stays hidden");
			BackToMenu();
		}

		// The shown mail row with that title.
		static Transform MailRow(Transform grid, string title)
		{
			foreach (Transform row in grid)
				if (row.gameObject.activeSelf && row.Find("Title").GetComponent<UILabel>().text == title)
					return row;
			return null;
		}

		[Fact]
		public void MailIsReadAndItsAttachmentsClaimedIntoTheAccount()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Transform win = Open("MailButton", HudType.winMail);
			Transform grid = win.Find("System/Scroll/Grid");
			Assert.True(Until(delegate { return MailRow(grid, "Welcome") != null; }), "no Welcome mail");
			GameStart.Press(MailRow(grid, "Welcome").gameObject);
			Assert.Equal("Welcome to the game. Here is some gold.", win.Find("Details/Scroll/Content").GetComponent<UILabel>().text);
			Assert.Equal("x500", win.Find("Details/Reward/Item0/Count").GetComponent<UILabel>().text);

			int gold = GameStart.Game.Account.Gold;
			Tap(win, "Details/BtnGet");
			Assert.Equal("gold x500", Reward());
			UILabel shownGold = GameStart.Shown(HudType.Hud_TopBar).transform.Find("RightTop/Gold/Label").GetComponent<UILabel>();
			Assert.True(Until(delegate { return shownGold.text == (gold + 500).ToString() && MailRow(grid, "Welcome") == null; }), "gold shown: " + shownGold.text);

			CsItemData held = ServerItemData.Inst().GetPropItemData(6001);
			int before = held != null ? held.Num : 0;
			// The loudspeakers' mail, where the loudspeaker's test has not claimed it yet, comes with the medals.
			string horns = MailRow(grid, "Loudspeakers") != null ? ", [0cff00]Loudspeaker[-] x2" : "";
			Tap(win, "System/BtnGetAll");
			Assert.True(Until(delegate
			{
				CsItemData medals = ServerItemData.Inst().GetPropItemData(6001);
				return medals != null && medals.Num == before + 2 && MailRow(grid, "Supplies") == null;
			}), "the medals are not in the bag");
			Assert.Equal("[0cff00]Medal[-] x2" + horns, Reward());
			Assert.NotNull(MailRow(grid, "News"));
			BackToMenu();
		}

		// The chat lines shown under the grid, "name: message;" each.
		static string Lines(Transform grid)
		{
			string lines = "";
			foreach (Transform row in grid)
				if (row.gameObject.activeSelf)
					lines += row.Find("Name").GetComponent<UILabel>().text + ": " + row.Find("Message").GetComponent<UILabel>().text + ";";
			return lines;
		}

		static void Say(Transform chat, string line)
		{
			chat.Find("Send/Input").GetComponent<UIInput>().value = line;
			Tap(chat, "Send/BtnSend");
		}

		[Fact]
		public void ChatLinesGoToCustomerServiceAndTheWorldAndNotWhileMuted()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Transform friends = Open("FriendButton", HudType.winFriend);
			Tap(friends, "Tabs/TabFriend");
			Frames(5);
			Tap(friends, "LoopScrollView/Grid/0");
			Frames(2);
			Tap(friends, "InteractiveService/BtnChat");
			Assert.True(Until(delegate { return GameStart.Shown(HudType.WinNewChat) != null; }), "no chat window");
			Transform chat = GameStart.Shown(HudType.WinNewChat).transform;
			Transform single = chat.Find("Info/Single/Scroll/Grid");
			Say(chat, "I need help");
			Assert.True(Until(delegate { return Lines(single) == "[Tester]: I need help;[Customer Service]: I need help;"; }), "private: " + Lines(single));
			// The right to mute the login sent (7880) offers the mute in the menu of a player's line.
			foreach (Transform row in single)
				if (row.Find("Name").GetComponent<UILabel>().text == "[Customer Service]")
					GameStart.Press(row.gameObject);
			Transform mute = chat.Find("Menu/" + LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_7));
			Assert.True(mute != null && mute.gameObject.activeInHierarchy, "no mute in the line's menu");
			GameStart.Press(mute.gameObject);
			Assert.True(Until(delegate { return GameStart.Game.Account.MutedPlayers.Contains(100); }), "Customer Service is not muted");
			GameStart.Game.Account.MutedPlayers.Remove(100);
			// Customer service's line offers the blacklist; the server refuses it and the friend list keeps it.
			GameStart.Press(single.GetChild(1).gameObject);
			Frames(2);
			foreach (Transform entry in chat.Find("Menu"))
				if (entry.gameObject.activeSelf && entry.GetComponent<NewChat.part.ChatMenuItem>() != null && entry.name == LanguageManager.GetText(LanguageKey.WINNEWCHAT_MANAGER_1))
				{
					GameStart.Press(entry.gameObject);
					break;
				}
			Transform dialog = TipSystem.Inst.transform.Find("DialogBox");
			Assert.True(Until(delegate { return dialog.gameObject.activeInHierarchy; }), "no dialog");
			GameStart.Press(dialog.Find("OKButton").gameObject);
			Pause();
			Assert.True(GameProData.Inst().mFriendManager.mFriendList.ContainsKey(100));
			Assert.DoesNotContain(100, GameStart.Game.Account.Blacklist);

			Tap(chat, "Tabs/TabAll");
			Transform all = chat.Find("Info/Multy/Scroll/Grid");
			Say(chat, "hello world");
			Assert.True(Until(delegate { return Lines(all).EndsWith("[Tester]: hello world;"); }), "world: " + Lines(all));
			// Only the banned words ("cheat", "badword") are masked; the rest of the line stays.
			Say(chat, "no Cheat, no badword");
			Assert.True(Until(delegate { return Lines(all).EndsWith("[Tester]: no *****, no *******;"); }), "masked: " + Lines(all));

			string shown = Lines(all);
			Say(chat, "");
			Pause();
			Assert.Equal(shown, Lines(all));
			GameStart.Game.Account.ChatMuted = true;
			try
			{
				Say(chat, "still here");
				Assert.True(Until(delegate { return TipSystem.Inst.lastTip != null && TipSystem.Inst.lastTip.type == TipType.DEFAULT && TipSystem.Inst.lastTip.win.gameObject.activeSelf; }), "no tip for the muted line");
				Assert.Equal(shown, Lines(all));
			}
			finally
			{
				GameStart.Game.Account.ChatMuted = false;
			}
			BackToMenu();
		}

		[Fact]
		public void TheAllChatWindowOpensTheChatOnThePlayerItIsGiven()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			winAllChatManager.vPlayerId = 100;
			GameRunningData.Instance.OpenChatWin(DatachatType.ChatMessageType.Per);
			Assert.True(Until(delegate { return GameStart.Shown(HudType.WinNewChat) != null; }), "no chat window");
			WinNewChat chat = (WinNewChat)GameStart.Shown(HudType.WinNewChat);
			Assert.True(chat.transform.Find("Tabs/TabSingle").GetComponent<UIToggle>().value);
			Assert.Equal(100, chat.chatInfoList.chatSingleManager.TargetId);
			HudManager.Instance.CloseHud(HudType.winAllChat);
		}

		[Fact]
		public void AGuildIsCreatedJoinedAppointedSetAndLeftFromTheGuildWindow()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameStart.Press(GameStart.Shown(HudType.WinMainMenu).transform.Find("Root/BarPanel/Grid/GuildButton").gameObject);
			Assert.True(Until(delegate { return GameStart.Shown(HudType.WinGuild) != null; }), "no guild window");
			Frames(5);
			Transform win = GameStart.Shown(HudType.WinGuild).transform;
			Tap(win, "Switches/1");
			win.Find("Panels/Create/root/InputName").GetComponent<UIInput>().value = "Wolves";
			Tap(win, "Panels/Create/root/BtnSure");
			Transform member = win.Find("Panels/MyTeam/root/Members/Scroll/Grid/0/Name");
			Assert.True(Until(delegate { return member != null && member.gameObject.activeInHierarchy && member.GetComponent<UILabel>().text == GameStart.Game.Account.Name; }), "no member shown");
			Assert.Equal("Wolves", GameStaticData.GetNormalName(win.Find("Panels/MyTeam/root/Info/Name").GetComponent<UILabel>().text));

			Tap(win, "Panels/MyTeam/root/Info/BtnQuestion");
			Assert.True(Until(delegate { return GameStart.Shown(HudType.WinGuildExplain) != null; }), "no guild help");
			Transform help = GameStart.Shown(HudType.WinGuildExplain).transform;
			Frames(3);
			Assert.Equal("Create a team", help.Find("HelpTitle").GetComponent<UILabel>().text);
			Assert.False(help.Find("Scroll/Grid/1/Selected").gameObject.activeSelf, "a topic not chosen is marked");
			Tap(help, "Scroll/Grid/1");
			Assert.Equal("Teams level up with experience.", help.Find("HelpValue").GetComponent<UILabel>().text);
			Tap(help, "BtnClose");

			Tap(win, "Switches/1");
			Transform manage = win.Find("Panels/Manage/root");
			Tap(manage, "CheckJoin");
			Transform asking = manage.Find("CheckJoinPanel/Scroll/Grid/ItemPfb(Clone)");
			Assert.True(Until(delegate { return asking != null && asking.gameObject.activeInHierarchy; }) && asking.Find("Name").GetComponent<UILabel>().text == "Alice", "nobody asks to join");
			Frames(3);
			Tap(asking, "OKBtn");
			Assert.True(Until(delegate { return ProxyGuild.Instance.GetGuildMemberData(10012) != null; }), "Alice did not join");
			Tap(win, "Switches/0");
			Transform members = win.Find("Panels/MyTeam/root/Members");
			Assert.True(Until(delegate { return Shown(members, "Scroll/Grid/1/Name") != null; }), "Alice is not listed");
			Assert.Equal("Alice", Shown(members, "Scroll/Grid/1/Name").GetComponent<UILabel>().text);
			Assert.True(Until(delegate { return win.Find("Panels/MyTeam/root/Info/MemberCount").GetComponent<UILabel>().text == "2/30"; }),
				"the member count is " + win.Find("Panels/MyTeam/root/Info/MemberCount").GetComponent<UILabel>().text);
			// The member search lists Alice alone; the box emptied puts the whole list back.
			UIInput search = members.Find("Search").GetComponent<UIInput>();
			search.value = "Ali";
			Tap(members, "BtnSearch");
			Assert.True(Until(delegate { return Shown(members, "Scroll/Grid/0/Name").GetComponent<UILabel>().text == "Alice" && !Shown(members, "Scroll/Grid/1").gameObject.activeSelf; }), "the search does not list Alice alone");
			search.value = "";
			Assert.True(Until(delegate { return Shown(members, "Scroll/Grid/1").gameObject.activeSelf && Shown(members, "Scroll/Grid/1/Name").GetComponent<UILabel>().text == "Alice"; }), "the whole list is not back");
			Frames(3);
			Tap(members, "Scroll/Grid/1/BtnOperate");
			Frames(3);
			Tap(members, "Operate/Grid/Item3");
			Frames(3);
			Tap(win, "AppointJob/Vice");
			Tap(win, "AppointJob/BtnEdit");
			Assert.True(Until(delegate { return ProxyGuild.Instance.GetGuildMemberData(10012).JobId == (int)TeamJobType.Vice_Captain; }), "Alice was not appointed");

			Tap(win, "Switches/1");
			manage.Find("Setting/StateMent").GetComponent<UIInput>().value = "We play at night";
			Tap(manage, "Setting/BtnSave");
			Assert.True(Until(delegate { return GameStaticData.GetNormalName(ProxyGuild.Instance.MyTeamNotice) == "We play at night"; }), "the statement was not saved");
			Tap(win, "Switches/0");
			Assert.Equal("We play at night", GameStaticData.GetNormalName(win.Find("Panels/MyTeam/root/Notice/Label").GetComponent<UILabel>().text));

			// The guild's log (3322), newest first.
			Tap(win, "Switches/1");
			Assert.True(Until(delegate { return ProxyGuild.Instance.MyGuildLogBook.Count == 4; }), "no guild log");
			Tap(manage, "GuildTips");
			Assert.Equal("Tester changed the statement", manage.Find("Tips/Scroll/Grid/0/Value").GetComponent<UILabel>().text);
			Assert.Equal("Tester founded the guild", manage.Find("Tips/Scroll/Grid/3/Value").GetComponent<UILabel>().text);
			Tap(manage, "BtnExit");
			TipSystem.Elem dialog = Array.Find(TipSystem.Inst.winList, delegate(TipSystem.Elem e) { return e.type == TipType.DialogBox; });
			Assert.True(Until(delegate { return dialog.win.gameObject.activeInHierarchy; }), "no question before leaving");
			GameStart.Press(dialog.win.transform.Find("OKButton").gameObject);
			Assert.True(Until(delegate { return !win.Find("Panels/MyTeam/root").gameObject.activeSelf && ProxyGuild.Instance.MyGuildData.GuildId == 0; }), "the guild window did not leave the guild");
			BackToMenu();
		}

		[Fact]
		public void AnotherPlayersGuildIsAskedToJoinFromTheRecommendedGuilds()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			GameStart.Press(GameStart.Shown(HudType.WinMainMenu).transform.Find("Root/BarPanel/Grid/GuildButton").gameObject);
			Assert.True(Until(delegate { return GameStart.Shown(HudType.WinGuild) != null; }), "no guild window");
			Transform win = GameStart.Shown(HudType.WinGuild).transform;
			Transform owls = win.Find("Panels/Recommend/root/Grid/0");
			Assert.True(Until(delegate { return owls.gameObject.activeInHierarchy && owls.Find("Name").GetComponent<UILabel>().text == "Night Owls"; }), "no guild recommended");
			Frames(3);
			Tap(owls, "BtnAskJoin");
			Assert.True(Until(delegate { return ProxyGuild.Instance.HasReqJoinTeamList.Contains(6002); }), "the guild asked is not kept");
			Assert.True(owls.Find("Asked").gameObject.activeSelf && !owls.Find("BtnAskJoin").gameObject.activeSelf, "the row does not show it asked");

			// Iron Wolves takes players from level 20, the tester is at 10.
			Tap(win, "Switches/2");
			Transform wolves = win.Find("Panels/TeamList/root/Scroll/Grid/0");
			Assert.True(Until(delegate { return wolves.gameObject.activeInHierarchy && wolves.Find("Name").GetComponent<UILabel>().text == "Iron Wolves"; }), "no guild listed");
			Tap(wolves, "BtnAskJoin");
			TipSystem.Elem tip = Array.Find(TipSystem.Inst.winList, delegate(TipSystem.Elem e) { return e.type == TipType.DEFAULT; });
			Assert.True(Until(delegate { return tip.win.gameObject.activeInHierarchy; }), "no tip");
			Assert.Equal("This guild takes players from level 20", ((TipDefualt)tip.win).label.text);
			Assert.DoesNotContain(6003, ProxyGuild.Instance.HasReqJoinTeamList);
			BackToMenu();
		}

		// The chat window on customer service, as the friend window's chat button opens it.
		static Transform OpenChat()
		{
			Transform friends = Open("FriendButton", HudType.winFriend);
			Tap(friends, "Tabs/TabFriend");
			Frames(5);
			Tap(friends, "LoopScrollView/Grid/0");
			Frames(2);
			Tap(friends, "InteractiveService/BtnChat");
			Assert.True(Until(delegate { return GameStart.Shown(HudType.WinNewChat) != null; }), "no chat window");
			return GameStart.Shown(HudType.WinNewChat).transform;
		}

		// The marquee's lines, each from the sender's name's end.
		static string Marquee(Transform grid)
		{
			string lines = "";
			foreach (Transform item in grid)
			{
				string text = item.Find("Label").GetComponent<UILabel>().text;
				lines += text.Substring(text.IndexOf(':')) + ";";
			}
			return lines;
		}

		[Fact]
		public void ALoudspeakerLineRunsOnTheMarqueeFromLevelTen()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Transform chat = OpenChat();
			Transform horn = chat.Find("Horn");
			Frames(10);
			int level = GameStart.Game.Account.Level;
			GameStart.Game.LevelUp(9);
			try
			{
				Assert.True(Until(delegate { return GameProData.Inst().player.me.level == 9; }), "no level 9");
				Tap(horn, "HornButton");
				Assert.True(Noticed("Your level is too low for the loudspeaker"), "the level limit is not told");
				Assert.Null(horn.Find("HornInput(Clone)"));
				GameStart.Game.LevelUp(10);
				Assert.True(Until(delegate { return GameProData.Inst().player.me.level == 10; }), "no level 10");
				LobbyTests.CloseLevelUpTip();
				new NetGetMailReward(6004);
				Assert.True(Until(delegate
				{
					CsItemData horns = ServerItemData.Inst().GetPropItemData(AllChatStatic.HornItemId);
					return horns != null && horns.Num == 2;
				}), "no loudspeakers in the bag");
				Tap(horn, "HornButton");
				Frames(3);
				Transform input = horn.Find("HornInput(Clone)");
				Assert.Equal("x2", input.Find("HornNumLabel").GetComponent<UILabel>().text);
				input.Find("Input").GetComponent<UIInput>().value = "Hello everyone";
				Tap(input, "SendButton");
				Transform marquee = GameStart.Shown(HudType.Hud_TopBar).transform.Find("Marquee/Panel/Scroll/Grid");
				Assert.True(Until(delegate
				{
					foreach (Transform item in marquee)
						if (item.GetComponent<UILabel>() == null && item.Find("Label").GetComponent<UILabel>().text.EndsWith(":Hello everyone"))
							return true;
					return false;
				}), "the line is not on the marquee: " + ServerItemData.Inst().GetPropItemData(AllChatStatic.HornItemId).Num + " " + MarqueeManager.Instance.MarqueeList.Count + " " + marquee.childCount + " " + MarqueeManager.Instance.Panel.GetViewSize());
				Assert.Equal(1, ServerItemData.Inst().GetPropItemData(AllChatStatic.HornItemId).Num);

				// The banner closes (its panel clips, shrunk to the closed width); a second line opens it again, alone.
				Assert.True(Until(delegate { return !MarqueeManager.Instance.Panel.gameObject.activeSelf; }), "the marquee does not close: " + MarqueeManager.Instance.Panel.GetViewSize());
				Tap(horn, "HornButton");
				Frames(3);
				horn.Find("HornInput(Clone)/Input").GetComponent<UIInput>().value = "Hello again";
				Tap(horn, "HornInput(Clone)/SendButton");
				Assert.True(Until(delegate { return Marquee(marquee) == ":Hello again;"; }), "the second line is not on the marquee: " + Marquee(marquee));
				Assert.True(Until(delegate { return !MarqueeManager.Instance.Panel.gameObject.activeSelf; }), "the marquee does not close again");
			}
			finally
			{
				GameStart.Game.LevelUp(level);
				BackToMenu();
			}
		}

		[Fact]
		public void ACustomerServiceMailIsWrittenAndAnswered()
		{
			Assert.True(m_Game.Reached, "the start stopped at " + m_Game.StoppedAt);
			Transform win = Open("MailButton", HudType.winMail);
			Tap(win, "Tabs/TabService");
			Frames(3);
			Transform service = win.Find("Service");
			int written = GameStart.Game.Account.ServiceMails.Count;
			service.Find("Desc").GetComponent<UIInput>().value = "My rifle is gone from the bag";
			Tap(service, "BtnCommit");
			Pause();
			Assert.Equal(written, GameStart.Game.Account.ServiceMails.Count);

			service.Find("Title").GetComponent<UIInput>().value = "Lost item";
			service.Find("Desc").GetComponent<UIInput>().value = "My rifle is gone from the bag";
			Tap(service, "BtnCommit");
			Transform reply = null;
			Assert.True(Until(delegate
			{
				reply = Shown(service, "Scroll/Table/ItemPfb(Clone)/Content/Reply/Desc");
				return reply != null && reply.gameObject.activeInHierarchy;
			}), "no answer");
			Assert.Equal("Thank you, we are looking into \"Lost item\".", reply.GetComponent<UILabel>().text.Trim());
			UILabel title = service.Find("Scroll/Table/ItemPfb(Clone)/Title").GetComponent<UILabel>();
			Assert.EndsWith("Lost item New reply", title.text);
			Tap(service, "Scroll/Table/ItemPfb(Clone)");
			Assert.True(Until(delegate { return title.text.EndsWith("Lost item Read"); }), "not read: " + title.text);
			Tap(win, "Tabs/TabSystem");
			BackToMenu();
		}
	}
}
