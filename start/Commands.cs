// The player's commands, one a line on standard input, carried out between frames as the player's touch screen and
// display: tap <path>, type <path> <text>, screen, wait <seconds>, quit (or the end of the input). A path is the
// hierarchy path of an active object: the root's name, then child names ("name[i]": the i-th active child so named).
// In a room's fight, the room's other account plays through the room server stand-in's RoomPeer: peer (it joins, enters
// on its side, gets ready and is born), peer reborn, peer hit <damage> (on the player), peer leave.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using AppStart;
using Combat;
using Combat.Controller;
using Combat.Enum;
using CSUI.Core;
using UnityEngine;

namespace Start
{
	sealed class Commands
	{
		readonly ConcurrentQueue<string> m_Lines = new ConcurrentQueue<string>();
		readonly Dictionary<Type, bool> m_Clickable = new Dictionary<Type, bool>();
		bool m_Waiting;
		DateTime m_WaitEnd;
		float m_WaitTime;
		RoomPeer m_Peer;
		int m_PeerView;
		FightTeam m_PeerTeam;

		// Reads the lines on a thread of its own; a null line marks the end of the input.
		public Commands(TextReader input)
		{
			Thread t = new Thread(delegate()
			{
				string line;
				while ((line = input.ReadLine()) != null)
					m_Lines.Enqueue(line);
				m_Lines.Enqueue(null);
			});
			t.IsBackground = true;
			t.Name = "Commands";
			t.Start();
		}

		// True after quit or the end of the input.
		public bool Ended { get; private set; }

		// Carries out the next command, if one has come, on the frame thread; true when the commands have ended.
		public bool Step()
		{
			if (m_Waiting)
			{
				if (DateTime.UtcNow < m_WaitEnd || Time.realtimeSinceStartup < m_WaitTime)
					return false;
				m_Waiting = false;
				Say("waited, frame " + Time.frameCount);
			}
			string line;
			if (Ended || !m_Lines.TryDequeue(out line))
				return Ended;
			line = line == null ? "quit" : line.Trim();
			if (line.Length == 0)
				return false;
			Say("> " + line);
			int space = line.IndexOf(' ');
			string verb = space < 0 ? line : line.Substring(0, space);
			string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			float seconds;
			try
			{
				if (verb == "tap")
					Tap(rest);
				else if (verb == "type")
					TypeText(rest);
				else if (verb == "screen")
					ShowScreen();
				else if (verb == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					m_Waiting = true;
					m_WaitEnd = DateTime.UtcNow.AddSeconds(seconds);
					m_WaitTime = Time.realtimeSinceStartup + seconds;
				}
				else if (verb == "peer")
					Peer(rest);
				else if (verb == "quit")
					Ended = true;
				else
					Say("unknown command; commands: tap <path>, type <path> <text>, screen, wait <seconds>, peer [reborn|hit <damage>|leave], quit");
			}
			catch (Exception e)
			{
				Say(verb + " failed: " + e);
			}
			return Ended;
		}

		void Tap(string path)
		{
			GameObject go = Find(path);
			if (go == null)
			{
				Say("no active object at " + path);
				return;
			}
			UICamera.Click(go);
			Say("tapped " + path);
		}

		// The room's other account as a client in the room server's room of the fight, as the test's peers play.
		void Peer(string what)
		{
			if (what == "")
			{
				PlayerData other = GameProData.Inst().playerDataList.Find(p => p.id != GameProData.Inst().player.me.playerID);
				m_Peer = other == null || PhotonNetwork.room == null ? null : RoomPeer.Join(PhotonNetwork.room.name, other.name.Trim('\0', ' '), other.id.ToString());
				if (m_Peer == null)
				{
					Say("no room's fight with another account to join");
					return;
				}
				m_PeerTeam = (FightTeam)other.troops;
				m_Peer.RaiseEvent(103, new object[] { (byte)m_PeerTeam, m_Peer.Player.name, 0, 1, (byte)0, 0, (byte)0, 0, 0, (byte)0 });
				m_Peer.RaiseEvent(121, null);
				Transform spawn = Spawn();
				m_PeerView = m_Peer.Instantiate("FPSNet", spawn.position, spawn.rotation);
				Peer("reborn");
				m_Peer.RPC(m_PeerView, "Sync_SelectWpon", PhotonTargets.ReplaceCacheOther, 1010101, 5010101, (int)EquipformType.Form1, (byte)m_PeerTeam, 0, new int[3], (int)EInfType.HumanNormal, (byte)0);
				Say(m_Peer.Player.name + " (" + other.id + ") joins the fight as player " + m_Peer.ID + " on side " + m_PeerTeam);
			}
			else if (m_Peer == null)
				Say("no peer: peer first");
			else if (what == "reborn")
			{
				Transform spawn = Spawn();
				m_Peer.RPC(m_PeerView, "Sync_Reborn", PhotonTargets.ReplaceCacheOther, spawn.position, spawn.eulerAngles, 5010101, (byte)m_PeerTeam, 100, 100, 0,
					new int[3], -1, -1, -1, -1, (byte)RebornState.PLAYER_REBORN);
				Say("peer reborn");
			}
			else if (what.StartsWith("hit ") && CombatTool.first != null)
			{
				m_Peer.RPC(((FightController)CombatTool.first).view.viewID, "Sync_DoDamage", PhotonTargets.AllViaServer, int.Parse(what.Substring(4)), 0, 0, 0,
					false, 1010101, -1, CombatTool.first.ID, -1, (byte)0, (byte)0, 0, DeadType.Normal, false);
				Say("peer hits the player: " + what.Substring(4));
			}
			else if (what == "leave")
			{
				m_Peer.Leave();
				m_Peer = null;
				Say("peer left");
			}
			else
				Say("peer: peer, peer reborn, peer hit <damage>, peer leave");
		}

		// The first spawn point of the peer's side.
		Transform Spawn()
		{
			BattleSpawnPoint.Team team = m_PeerTeam == FightTeam.TeamA ? BattleSpawnPoint.Team.A : BattleSpawnPoint.Team.B;
			return Array.Find(GameObject.Find("RoomSpawnPoints").GetComponentsInChildren<BattleSpawnPoint>(), p => p.targetTeam == team).transform;
		}

		// The active object at the path; "name[i]" is the i-th (from 0) of the active children that share that name.
		static GameObject Find(string path)
		{
			string[] names = path.TrimStart('/').Split('/');
			GameObject go = GameObject.Find("/" + names[0]);
			for (int i = 1; i < names.Length && go != null; i++)
			{
				string name = names[i];
				int index = 0;
				Match m = Regex.Match(name, "^(.*)\\[(\\d+)\\]$");
				if (go.transform.Find(name) == null && m.Success)
				{
					name = m.Groups[1].Value;
					index = int.Parse(m.Groups[2].Value);
				}
				Transform parent = go.transform;
				go = null;
				foreach (Transform child in parent)
				{
					if (child.name == name && child.gameObject.activeSelf && index-- == 0)
						go = child.gameObject;
				}
			}
			return go;
		}

		// The path is the longest start of the line that names an active object; the text is what follows it.
		void TypeText(string line)
		{
			GameObject go = null;
			string text = "";
			for (int i = line.Length; i > 0 && go == null; i = line.LastIndexOf(' ', i - 1))
			{
				go = Find(line.Substring(0, i));
				text = line.Substring(i).Trim();
			}
			UIInput input = go != null ? go.GetComponent<UIInput>() : null;
			if (input == null)
			{
				Say("no active input at " + line);
				return;
			}
			input.value = text;
			input.Submit();
			Say("typed \"" + text + "\" into " + GameStart.PathOf(go));
		}

		// The login UI, then UIManager's shown windows, the old HudManager's, then the tips, each with its active objects.
		void ShowScreen()
		{
			Say("screen: level " + Application.loadedLevelName + ", AppState " + GameStart.State + ", frame " + Time.frameCount);
			AppStartManager start = AppStartManager.Inst;
			if (start != null && start.login != null && start.login.transform.parent != null)
				Window("login UI", start.login.transform.parent.gameObject);
			UIManager manager = UnityEngine.Object.FindObjectOfType<UIManager>();
			if (manager != null)
			{
				foreach (KeyValuePair<HudType, UIBaseWindow> pair in manager.GetShownWindows())
				{
					if (pair.Value != null)
						Window("window " + pair.Key, pair.Value.gameObject);
				}
			}
			if (HudRoot.Instance != null && HudRoot.Instance.ShowHudRoot != null)
			{
				foreach (Transform hud in HudRoot.Instance.ShowHudRoot.transform)
					Window("hud window " + hud.name, hud.gameObject);
			}
			if (TipSystem.Inst != null && TipSystem.Inst.winList != null)
			{
				foreach (TipSystem.Elem tip in TipSystem.Inst.winList)
				{
					if (tip != null && tip.win != null)
						Window("tip " + tip.type, tip.win.gameObject);
				}
			}
		}

		void Window(string title, GameObject root)
		{
			if (!root.activeInHierarchy)
				return;
			Say(title);
			List(root.transform, GameStart.PathOf(root));
		}

		void List(Transform t, string path)
		{
			string line = "  " + path;
			UILabel label = t.GetComponent<UILabel>();
			UIInput input = t.GetComponent<UIInput>();
			UIToggle toggle = t.GetComponent<UIToggle>();
			if (input != null)
				line += " [input \"" + Escape(input.value) + "\"]";
			else if (toggle != null)
				line += " [toggle " + (toggle.value ? "on" : "off") + "]";
			else if (IsButton(t.gameObject))
				line += " [button]";
			if (label != null)
				line += " \"" + Escape(label.text) + "\"";
			Say(line);
			Dictionary<string, int> seen = new Dictionary<string, int>();
			foreach (Transform child in t)
			{
				if (!child.gameObject.activeSelf)
					continue;
				int index;
				seen.TryGetValue(child.name, out index);
				seen[child.name] = index + 1;
				List(child, path + "/" + child.name + (index > 0 ? "[" + index + "]" : ""));
			}
		}

		// A button takes a tap: one of its components has OnClick or OnPress (UIEventListener, UIButton, the game's own).
		bool IsButton(GameObject go)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				bool clickable;
				Type type = mb.GetType();
				if (!m_Clickable.TryGetValue(type, out clickable))
				{
					BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
					for (Type t = type; t != null && !clickable; t = t.BaseType)
						clickable = t.GetMethod("OnClick", flags | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
							|| t.GetMethod("OnPress", flags | BindingFlags.DeclaredOnly, null, new[] { typeof(bool) }, null) != null;
					m_Clickable[type] = clickable;
				}
				if (clickable)
					return true;
			}
			return false;
		}

		static string Escape(string text)
		{
			return text == null ? "" : text.Replace("\n", "\\n").Replace("\"", "\\\"");
		}

		static void Say(string line)
		{
			Console.WriteLine("[cmd] " + line);
		}
	}
}
