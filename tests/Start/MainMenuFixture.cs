// The game started once, as the player starts it, to the main menu: the start's own code (start/GameStart.cs) against
// the local server stand-ins, the first server picked and Join pressed on the login UI, frames run until the start flow
// reaches TotalFinish in level MainMenu with the top bar and the main menu shown, and one more frame (the views shown
// start). Test classes of the collection "MainMenu" share it and leave it in the menu.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Start;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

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
				Thread.Sleep(2);
				if (!joined)
					joined = GameStart.TapToJoin();
				return GameStart.InMainMenu();
			}, 20000);
			EngineHost.RunFrames(1);
			StoppedAt = GameStart.State + " in " + Application.loadedLevelName;
		}

		public bool Reached { get; private set; }

		// Where the start flow stood when the fixture stopped running frames.
		public string StoppedAt { get; private set; }

		// Runs frames, giving the servers' threads time between them, until done or the frames run out.
		public static bool Until(Func<bool> done, int frames = 3000)
		{
			return EngineHost.RunUntil(delegate
			{
				Thread.Sleep(2);
				return done();
			}, frames);
		}

		// The engine's objects destroyed and the game's static fields of the types that have no static initializer
		// (the singletons made on first use, flags) back at their defaults, as a new process holds them, so a start
		// after another in this process does not use the first's (a loader bound to a destroyed object starts no
		// coroutine).
		public static void NewProcess()
		{
			EngineHost.Reset();
			const BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			foreach (Type type in typeof(GameProData).Assembly.GetTypes())
			{
				if (type.ContainsGenericParameters || type.TypeInitializer != null)
					continue;
				foreach (FieldInfo field in type.GetFields(statics))
				{
					if (!field.IsLiteral)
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
}
