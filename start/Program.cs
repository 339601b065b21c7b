// The start's entry: opens the first scene, runs frames, prints each step of the start flow, picks the first server
// where the server list shows and presses Join (as the player would), and ends in the main menu (the top bar and the
// main menu window shown) or after the time limit.
// With commands on standard input (Commands.cs), it carries them out from the main menu on and ends with them.
// A third argument names the uid the SDK signs in (a new one: a new account); none: the test account's.
using System;
using System.IO;
using System.Threading;
using AppStart;
using CSUI.Core;
using UnityEngine;

namespace Start
{
	static class Program
	{
		static int Main(string[] args)
		{
			string dataPath = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(Path.GetTempPath(), "GameStart");
			int seconds = args.Length > 1 ? int.Parse(args[1]) : 60;
			if (args.Length > 2)
				Servers.TestAccount.SignedIn = args[2];
			Commands commands = Console.IsInputRedirected ? new Commands(Console.In) : null;
			GameStart.Open(dataPath);
			if (commands != null)
				Debug.Log("[start] commands: carried out from the main menu on");
			AppState? last = null;
			bool joined = false;
			bool menu = false;
			DateTime end = DateTime.UtcNow.AddSeconds(seconds);
			DateTime next = DateTime.UtcNow.AddSeconds(Time.FrameStep);
			try
			{
				EngineHost.RunUntil(delegate
				{
					AppState? state = GameStart.State;
					if (state != last)
					{
						Debug.Log("[start] AppState " + (last.HasValue ? last.ToString() : "-") + " -> " + state);
						last = state;
					}
					if (!joined)
						joined = GameStart.TapToJoin();
					// A frame each 1/30 s of the clock, as the engine runs them, never ahead of it: one that took longer (a
					// load) puts the next ones later.
					DateTime now = DateTime.UtcNow;
					if (now < next)
						Thread.Sleep(next - now);
					next = (now > next ? now : next).AddSeconds(Time.FrameStep);
					menu |= state == AppState.TotalFinish && Application.loadedLevelName == "MainMenu" && Shown(HudType.Hud_TopBar) && Shown(HudType.WinMainMenu);
					if (DateTime.UtcNow > end)
						return true;
					return commands == null ? menu : menu && commands.Step();
				}, int.MaxValue);
				Debug.Log("[start] stopped at AppState " + GameStart.State + ", level " + Application.loadedLevelName + ", frame " + Time.frameCount);
				if (commands != null)
					return commands.Ended ? 0 : 1;
				return menu ? 0 : 1;
			}
			finally
			{
				Application.Quit();
				GameStart.Close();
			}
		}

		static bool Shown(HudType window)
		{
			UIBaseWindow w = UIManager.GetInstance().GetGameWindow(window);
			return w != null && w.gameObject.activeInHierarchy;
		}
	}
}
