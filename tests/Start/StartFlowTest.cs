// The start job, through the start's own code (start/GameStart.cs) against the local server stand-ins: the first
// scene's flow (notice, SDK sign-in, update, language package, server list) reaches the login UI with its Join
// button. Join itself needs the game's data tables (xmlscriptbale, materialmanifest), which are not here.
using System;
using System.IO;
using System.Threading;
using AppStart;
using Start;
using UnityEngine;
using Xunit;

namespace Tests.Start
{
	public class StartFlowTest : IDisposable
	{
		public StartFlowTest()
		{
			EngineHost.Reset();
		}

		public void Dispose()
		{
			GameStart.Close();
			EngineHost.Reset();
		}

		[Fact]
		public void TheStartReachesTheLoginUiWithItsJoinButton()
		{
			GameStart.Log = null;
			GameStart.Open(Path.Combine(Path.GetTempPath(), "StartFlowTest-" + Guid.NewGuid().ToString("N")));

			bool loginUi = EngineHost.RunUntil(delegate
			{
				Thread.Sleep(2);
				if (GameStart.FirstServer() != null)
					GameStart.TapToJoin();
				return GameStart.ShownButton("BtnJoin") != null;
			}, 3000);
			Assert.True(loginUi, "no Join button; the flow stopped at " + GameStart.State);
			Assert.Equal(AppState.StartSelectGameServer, GameStart.State);
		}
	}
}
