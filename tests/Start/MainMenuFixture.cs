// The game started once, as the player starts it, to the main menu: the start's own code (start/GameStart.cs) against
// the local server stand-ins, the first server picked and Join pressed on the login UI, frames run (each as long as the
// engine's step, so that the start's waits last their time, as the 2 s it gives the notice's download) until the start
// flow reaches TotalFinish in level MainMenu with the top bar and the main menu shown, and one more frame (the views
// shown start). Test classes of the collection "MainMenu" share it and leave it in the menu.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
// The collections run in the order of their names: xunit's own order follows the assembly's path, so a clone in another
// folder (CI's) would run them in another order.
[assembly: TestCollectionOrderer("Tests.Start.CollectionsByName", "StartTests")]

namespace Tests.Start
{
	public sealed class MainMenuFixture : IDisposable
	{
		public MainMenuFixture()
		{
			NewProcess();
			GameStart.Log = null;
			GameStart.Open(Path.Combine(Path.GetTempPath(), "MainMenuFixture-" + Guid.NewGuid().ToString("N")));
			bool joined = false;
			Reached = EngineHost.RunUntil(delegate
			{
				Thread.Sleep((int)(Time.FrameStep * 1000));
				if (!joined)
					joined = GameStart.TapToJoin();
				return GameStart.InMainMenu();
			}, 20000);
			EngineHost.RunFrames(1);
			// The co-op raid's guide passed on this device (GuideTests takes it): left running under the tests' presses, which
			// a player's taps on its talk would not reach, it would make a later room's exit a guide's (no leave sent).
			PlayerPrefs.SetInt("GuideRaid", 1);
			StoppedAt = GameStart.State + " in " + Application.loadedLevelName;
		}

		public bool Reached { get; private set; }

		// Where the start flow stood when the fixture stopped running frames.
		public string StoppedAt { get; private set; }

		static readonly System.Diagnostics.Stopwatch s_Frame = System.Diagnostics.Stopwatch.StartNew();

		// Runs frames, giving the servers' threads time between them, until done or the frames run out. A frame lasts 3 ms
		// at least, as here, so that on a faster machine the servers' answers come within as many frames.
		public static bool Until(Func<bool> done, int frames = 3000)
		{
			return EngineHost.RunUntil(delegate
			{
				Thread.Sleep(Math.Max(2, 3 - (int)s_Frame.ElapsedMilliseconds));
				s_Frame.Restart();
				return done();
			}, frames);
		}

		// Back in the lobby from a fight: the mode and map window (or, with the room kept, the wait room) shown alone, not
		// the main menu, with the top bar's Return.
		public static bool InModeWindow()
		{
			UIBaseWindow top = GameStart.Shown(HudType.Hud_TopBar);
			return Application.loadedLevelName == "MainMenu" && (GameStart.Shown(HudType.winCreateRoom_v1) != null || GameStart.Shown(HudType.winWaitRoom_v1) != null)
				&& GameStart.Shown(HudType.WinMainMenu) == null
				&& top != null && top.transform.Find("ReturnPanel/BtnReturn").gameObject.activeInHierarchy;
		}

		// Back from a fight in the mode and map window, whose top bar's Return the player taps for the main menu (from the
		// wait room, a first Return to the mode window).
		public static void BackFromFight(int returns = 1)
		{
			Assert.True(Until(() => InModeWindow(), 8000), "not back in the mode window alone: " + Application.loadedLevelName);
			for (int i = 0; i < returns; i++)
			{
				Assert.False(GameStart.InMainMenu(), "the main menu after " + i + " returns");
				GameStart.Press(GameStart.Shown(HudType.Hud_TopBar).transform.Find("ReturnPanel/BtnReturn").gameObject);
				Until(GameStart.InMainMenu, 100);
			}
			Assert.True(GameStart.InMainMenu(), "the Return does not lead to the main menu");
			// The main menu made by the Return starts (binds its buttons) with the next frame.
			EngineHost.RunFrames(2);
		}

		// The texts of the notices on the screen (the info list of the notice view, Hud/PopUpInfo), without the colour
		// the view gives them.
		public static List<string> Notices()
		{
			List<string> texts = new List<string>();
			foreach (TextInfoPopupManager notices in UnityEngine.Object.FindObjectsOfType<TextInfoPopupManager>())
			{
				if (notices.popInfoList.popupType != UIPopInfoList.PopupType.PT_INFO)
					continue;
				foreach (PopTextInfoItem item in notices.popInfoList.GetComponentsInChildren<PopTextInfoItem>())
					texts.Add(item.label.text.Substring("[ffb600]".Length, item.label.text.Length - "[ffb600][-]".Length));
			}
			return texts;
		}

		// Runs frames until a notice with the text shows.
		public static bool Noticed(string text)
		{
			return Until(() => Notices().Contains(text));
		}

		// Runs frames until the notices shown have gone and none waits.
		public static bool NoNotices()
		{
			return Until(() => Notices().Count == 0 && InfoQueue.I.infos.Count == 0);
		}

		// The reward tip (TipType.PropGet): runs frames until it shows and its cells have come in (the cells not in use
		// stay parked off the screen), returns their names and counts and presses its OK.
		public static string Reward()
		{
			TipSystem.Elem tip = Array.Find(TipSystem.Inst.winList, e => e.type == TipType.PropGet);
			if (!Until(() => tip.win.gameObject.activeInHierarchy))
				return null;
			EngineHost.RunFrames(30);
			List<string> cells = new List<string>();
			foreach (TipPropItem cell in tip.win.GetComponentsInChildren<TipPropItem>())
			{
				if (cell.transform.position != Vector3.one * -100f)
					cells.Add(cell.lb_name.text + " " + cell.lb_count.text);
			}
			GameStart.Press(tip.win.transform.Find("OKButton").gameObject);
			return string.Join(", ", cells.ToArray());
		}

		// The engine's objects destroyed and the game's static fields of the types that have no static initializer
		// (the singletons made on first use, flags) back at their defaults, as a new process holds them, so a start
		// after another in this process does not use the first's (a loader bound to a destroyed object starts no
		// coroutine); of the types with one, the singletons alone (ProxyGuild's, kept, would listen to the first
		// start's messages only).
		public static void NewProcess()
		{
			EngineHost.Reset();
			const BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			foreach (Type type in typeof(GameProData).Assembly.GetTypes())
			{
				if (type.ContainsGenericParameters)
					continue;
				foreach (FieldInfo field in type.GetFields(statics))
				{
					if (!field.IsLiteral && (type.TypeInitializer == null || field.FieldType == type && !field.IsInitOnly))
						field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
			}
		}

		public void Dispose()
		{
			Application.Quit();
			GameStart.Close();
			EngineHost.Reset();
		}
	}

	[CollectionDefinition("MainMenu")]
	public sealed class MainMenuCollection : ICollectionFixture<MainMenuFixture>
	{
	}

	public sealed class CollectionsByName : ITestCollectionOrderer
	{
		public IEnumerable<Xunit.Abstractions.ITestCollection> OrderTestCollections(IEnumerable<Xunit.Abstractions.ITestCollection> collections)
		{
			return System.Linq.Enumerable.OrderBy(collections, c => c.DisplayName, StringComparer.Ordinal);
		}
	}
}
