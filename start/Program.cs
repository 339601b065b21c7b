// The start's entry: opens the first scene, runs frames, prints each step of the start flow, presses Join when the
// login UI offers it (as the player would), and ends in MainMenu or after the time limit.
using System;
using System.IO;
using System.Threading;
using AppStart;
using UnityEngine;

namespace Start
{
	static class Program
	{
		static int Main(string[] args)
		{
			string dataPath = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.Combine(Path.GetTempPath(), "GameStart");
			int seconds = args.Length > 1 ? int.Parse(args[1]) : 60;
			GameStart.Open(dataPath);
			AppState? last = null;
			bool joined = false;
			DateTime end = DateTime.UtcNow.AddSeconds(seconds);
			try
			{
				bool done = EngineHost.RunUntil(delegate
				{
					AppState? state = GameStart.State;
					if (state != last)
					{
						Debug.Log("[start] AppState " + (last.HasValue ? last.ToString() : "-") + " -> " + state);
						last = state;
					}
					if (!joined && state == AppState.StartSelectGameServer)
					{
						GameObject join = GameStart.ShownButton("BtnJoin");
						if (join != null)
						{
							joined = true;
							GameStart.Press(join);
						}
					}
					Thread.Sleep(5);
					return (state == AppState.TotalFinish && Application.loadedLevelName == "MainMenu") || DateTime.UtcNow > end;
				}, int.MaxValue);
				Debug.Log("[start] stopped at AppState " + GameStart.State + ", level " + Application.loadedLevelName + ", frame " + Time.frameCount);
				return GameStart.State == AppState.TotalFinish ? 0 : 1;
			}
			finally
			{
				GameStart.Close();
			}
		}
	}
}
