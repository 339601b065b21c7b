// The start: does Unity's part for the first scene, ApplicationInit, with the game's servers played by the local
// stand-ins on 127.0.0.1 (the game's addresses are pointed there through its own setting, PhonePlatformEvent.Apisate
// and VersionParameter.HTTP_IP, which PlatformHttpDns reads).
using System;
using System.IO;
using AppStart;
using CS.Net;
using CSUI.Core;
using Servers;
using UnityEngine;

namespace Start
{
	public static class GameStart
	{
		// The levels by build index, as the build settings list them.
		static readonly string[] Levels = { "ApplicationInit", "LoginScence", "LandAndCreateRole", "MainMenu", "LoadingScenceProgressScence" };
		// The map levels (xmlMap's ScenceName), each with its content (__SceneManager and its camera, spawn and patrol
		// points) in Resources/Levels/<level>.prefab, whose children are the level's root objects.
		static readonly string[] MapLevels = { "CombatScene", "GuideScene", "BattleToMainMenu", "Map Dust2_Pve", "AdvancedGuideScene" };

		// What the scenes hold that no code creates: level name, object name, component class, then the component's
		// serialized values that differ from the class's own ("field=value"); made from the view
		// Resources/Scene/<object name> where the object holds more than its component.
		static readonly string[][] SceneObjects =
		{
			new[] { "ApplicationInit", "__Frame", "DonDesOnLoad" },
			new[] { "ApplicationInit", "_VRManaer", "VRManager" },
			new[] { "LandAndCreateRole", "GuideManager", "GuideManager", "isGuideIng=true" },
			new[] { "MainMenu", "__Lobby", "ConnectMenu" },
			new[] { "MainMenu", "__EventNotify", "EventNotify" },
			new[] { "MainMenu", "__RoomEventNotify", "RoomEventNotify" },
			new[] { "MainMenu", "UIMainDriver", "UIMainDriver" },
			new[] { "MainMenu", "HudRoot", "HudRoot" },
			new[] { "MainMenu", "_VRUIMainMenu", "VRUIMainMenu" },
			new[] { "LoadingScenceProgressScence", "SceneProgressBar", "SceneProgressBar" },
			new[] { "BattleToMainMenu", "WinBattleToMainMenu", "WinBattleToMainMenu" },
		};

		static HttpServer s_Http;
		static LoginServer s_Login;
		static GameServer s_Game;
		static UdpServer s_Udp;

		public static Action<string> Log = Console.WriteLine;

		public static HttpServer Http
		{
			get { return s_Http; }
		}

		public static GameServer Game
		{
			get { return s_Game; }
		}

		// Starts the servers, points the game at them and opens the first scene (its frames are not run yet).
		public static void Open(string dataPath)
		{
			EngineHost.DataPath = dataPath;
			Directory.CreateDirectory(dataPath);
			Say("data folder " + dataPath + ", resources " + Resources.RootPath);

			s_Game = new GameServer();
			s_Game.Log = Log;
			s_Game.Start();
			s_Login = new LoginServer((ushort)ServerCommand.NET_MSG_GATE_TO_UTL_LGS_CHECK_ACCOUNT_RET, s_Game.Host, s_Game.Port);
			s_Login.Log = Log;
			s_Login.Start();
			s_Http = new HttpServer();
			s_Http.Log = Log;
			s_Http.LoginHost = s_Login.Host;
			s_Http.LoginPort = s_Login.Port;
			s_Http.Version = VersionParameter.versionCode;
			s_Http.LastLoginFile = Path.Combine(dataPath, "HttpServer-lastlogin.txt");
			s_Http.Start();
			Say(string.Format("servers: http {0}, login server {1}:{2}, game server {3}:{4}", s_Http.Address, s_Login.Host, s_Login.Port, s_Game.Host, s_Game.Port));

			PhonePlatformEvent.Apisate = APIState.USEDIP;
			VersionParameter.HTTP_IP = s_Http.Address;
			ProxyPlayer.SendRewardsUrl = "http://" + s_Http.Address + "/api/sendRewards";
			s_Udp = new UdpServer();
			s_Udp.Log = Log;
			s_Udp.Start();
			NetReceiveRoleBasicData.UdpIP = s_Udp.Host;
			NetReceiveRoleBasicData.UdpPort = s_Udp.Port;

			NativeSdk sdk = new NativeSdk();
			sdk.Log = Log;
			sdk.Install();

			EngineHost.LevelNames.Clear();
			EngineHost.LevelNames.AddRange(Levels);
			EngineHost.LevelNames.AddRange(MapLevels);
			EngineHost.LoadLevelContent = LoadLevelContent;

			EventDispatcher.GetInstance().MainEventManager.AddEventListener<HudType>("event_open_HudType", SayShown);

			LoadLevelContent(Levels[0]);
			new GameObject("ApplicationInit").AddComponent<ApplicationInit>();
		}

		public static void Close()
		{
			EventDispatcher.GetInstance().MainEventManager.RemoveEventListener<HudType>("event_open_HudType", SayShown);
			NativeSdk.Uninstall();
			EngineHost.LoadLevelContent = null;
			if (s_Http != null)
				s_Http.Dispose();
			if (s_Login != null)
				s_Login.Dispose();
			if (s_Game != null)
				s_Game.Dispose();
			if (s_Udp != null)
				s_Udp.Dispose();
			s_Udp = null;
			s_Http = null;
			s_Login = null;
			s_Game = null;
		}

		// The start flow's step, or null before AppStartManager is up.
		public static AppState? State
		{
			get { return AppStartManager.Inst == null ? (AppState?)null : AppStartManager.Inst.state; }
		}

		// The start flow has finished in level MainMenu and the top bar and the main menu are shown.
		public static bool InMainMenu()
		{
			return State == AppState.TotalFinish && Application.loadedLevelName == "MainMenu"
				&& Shown(HudType.Hud_TopBar) != null && Shown(HudType.WinMainMenu) != null;
		}

		// The window of that type, where it is shown.
		public static UIBaseWindow Shown(HudType window)
		{
			UIBaseWindow w = UIManager.GetInstance().GetGameWindow(window);
			return w != null && w.gameObject.activeInHierarchy ? w : null;
		}

		// The login UI's button with that name, where it is shown.
		public static GameObject ShownButton(string name)
		{
			if (AppStartManager.Inst == null || AppStartManager.Inst.login == null)
				return null;
			Transform t = AppStartManager.Inst.login.transform.Find(name);
			return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
		}

		// The first server of the login UI's server list, where the list is shown.
		public static GameObject FirstServer()
		{
			if (AppStartManager.Inst == null || AppStartManager.Inst.login == null)
				return null;
			UIServerList list = AppStartManager.Inst.login.ServerLst;
			if (list == null || !list.gameObject.activeInHierarchy)
				return null;
			foreach (AppServerItem item in list.regioncontainer.GetComponentsInChildren<AppServerItem>())
				return item.gameObject;
			return null;
		}

		// The player's next tap on the way in: the announcement's OK where the notice shows it, then on the login UI the
		// first server where the list shows, else Join where it shows. True once Join is pressed.
		public static bool TapToJoin()
		{
			Transform notice = TipSystem.Inst != null ? TipSystem.Inst.transform.Find("Announcement/Root/OKButton") : null;
			GameObject server = FirstServer();
			GameObject join = ShownButton("BtnJoin");
			if (notice != null && notice.gameObject.activeInHierarchy)
				Press(notice.gameObject);
			else if (server != null)
				Press(server);
			else if (join != null)
				Press(join);
			return server == null && join != null;
		}

		// Presses a button as the player's tap does: NGUI's UICamera sends it OnPress and OnClick.
		public static void Press(GameObject button)
		{
			Say("tapping " + PathOf(button));
			UICamera.Click(button);
		}

		// The object's hierarchy path, root name first, as GameObject.Find("/" + path) takes it.
		public static string PathOf(GameObject go)
		{
			string path = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent)
				path = t.name + "/" + path;
			return path;
		}

		static void LoadLevelContent(string level)
		{
			Say("level " + level + " loaded");
			foreach (string[] o in SceneObjects)
			{
				if (o[0] != level)
					continue;
				Type type = typeof(ApplicationInit).Assembly.GetType(o[2]);
				if (type == null)
				{
					Say("  " + o[1] + ": class " + o[2] + " is not in the build yet");
					continue;
				}
				GameObject view = Resources.Load<GameObject>("Scene/" + o[1]);
				if (view != null)
				{
					UnityEngine.Object.Instantiate(view).name = o[1];
					continue;
				}
				Component c = new GameObject(o[1]).AddComponent(type);
				for (int i = 3; i < o.Length; i++)
				{
					string[] v = o[i].Split('=');
					System.Reflection.FieldInfo f = type.GetField(v[0]);
					f.SetValue(c, Convert.ChangeType(v[1], f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
				}
			}
			GameObject content = Array.IndexOf(MapLevels, level) >= 0 ? Resources.Load<GameObject>("Levels/" + level) : null;
			if (content == null)
				return;
			GameObject made = UnityEngine.Object.Instantiate(content);
			foreach (Transform t in made.GetComponentsInChildren<Transform>(true))
			{
				if (t.parent == made.transform)
					t.parent = null;
			}
			UnityEngine.Object.Destroy(made);
		}

		static void SayShown(HudType window)
		{
			Say("window " + window + " shown");
		}

		static void Say(string line)
		{
			if (Log != null)
				Log("[start] " + line);
		}
	}
}
