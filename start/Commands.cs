// The player's commands, one a line on standard input, carried out between frames as the player's touch screen, gamepad
// and display: tap <path>, hold <path> <seconds>, drag <x1> <y1> <x2> <y2> <seconds> (the finger stays down), release,
// pad link|unlink|<button>|<axis> <value> [<seconds>], type <path> <text>, screen, wait <seconds>, quit (or the end of
// the input). A path is the hierarchy path of an active object: the root's name, then child names ("name[i]": the i-th
// active child so named). In a room's fight, the room's other account plays through the room server stand-in's RoomPeer:
// peer (it joins, enters on its side, gets ready and is born), peer reborn, peer move <x> <z>, peer hit <damage> (its shot
// at the player), peer plant, peer defuse, peer leave. The game server stand-in plays the other accounts and the
// network: invite room, invite raid (a friend's invitation), event <window> <title> (an event's picture pop-up added,
// linking the window), drop (the connection dropped).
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
using Combat.Drop.Wpon;
using Combat.Enum;
using Combat.Game;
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
		Action m_Each;
		Action m_Then;
		readonly List<int> m_Fingers = new List<int>();
		int m_LastFinger;
		Peer m_Peer;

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
				if (m_Each != null)
					m_Each();
				if (DateTime.UtcNow < m_WaitEnd || Time.realtimeSinceStartup < m_WaitTime)
					return false;
				m_Waiting = false;
				m_Each = null;
				Action then = m_Then;
				m_Then = null;
				if (then != null)
					then();
				else
					Say("waited, frame " + Time.frameCount);
				return false;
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
					Wait(seconds, null);
				else if (verb == "hold")
					Hold(rest);
				else if (verb == "drag")
					Drag(rest);
				else if (verb == "release")
					Release();
				else if (verb == "pad")
					Pad(rest);
				else if (verb == "peer")
					PeerDoes(rest);
				else if (verb == "invite" && (rest == "room" || rest == "raid"))
				{
					if (rest == "room")
						GameStart.Game.InviteFromFriend();
					else
						GameStart.Game.InviteToRaidTeam();
					Say("a friend invites the player to its " + rest);
				}
				else if (verb == "event" && rest.Contains(" "))
				{
					string[] linkAndTitle = rest.Split(new[] { ' ' }, 2);
					GameStart.Game.PushEventPictures("http://" + GameStart.Http.Address + "/eventpic.png", linkAndTitle[1], linkAndTitle[0]);
				}
				else if (verb == "drop")
				{
					GameStart.Game.DropClient();
					Say("the game server dropped the connection");
				}
				else if (verb == "quit")
					Ended = true;
				else
					Say("unknown command; commands: tap <path>, hold <path> <seconds>, drag <x1> <y1> <x2> <y2> <seconds>, release, "
						+ "pad link|unlink|<button>|<axis> <value> [<seconds>], type <path> <text>, screen, wait <seconds>, "
						+ "peer [reborn|move <x> <z>|hit <damage>|plant|defuse|leave], invite room|raid, event <window> <title>, drop, quit");
			}
			catch (Exception e)
			{
				Say(verb + " failed: " + e);
			}
			return Ended;
		}

		// The next commands wait that long in the game's time and, unless only the frames count (a tap, a drag's move), at
		// least as long in real time (the game's timers run on the clock); each frame meanwhile runs m_Each, and then runs
		// at the end.
		void Wait(float seconds, Action then, bool framesOnly = false)
		{
			m_Waiting = true;
			m_WaitEnd = DateTime.UtcNow.AddSeconds(framesOnly ? 0f : seconds);
			m_WaitTime = Time.realtimeSinceStartup + seconds;
			m_Then = then;
		}

		// Put down on this frame, lifted on the next.
		void Tap(string path)
		{
			GameObject go = Find(path);
			if (go == null)
			{
				Say("no active object at " + path);
				return;
			}
			Touches.Down(go);
			Wait(0f, delegate
			{
				Touches.Up(go);
				Say("tapped " + path);
			}, true);
		}

		// The path is the line less its last word, the seconds.
		void Hold(string line)
		{
			int space = line.LastIndexOf(' ');
			float seconds;
			GameObject go = space < 0 ? null : Find(line.Substring(0, space));
			if (go == null || !float.TryParse(line.Substring(space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			{
				Say("hold <path> <seconds>: no active object at " + line);
				return;
			}
			Touches.Down(go);
			Wait(seconds, delegate
			{
				Touches.Up(go);
				Say("held " + line);
			});
		}

		// A finger of its own put down at the first point and moved to the second over the seconds; it stays there until
		// release.
		void Drag(string line)
		{
			float[] v = Array.ConvertAll(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), w => float.Parse(w, CultureInfo.InvariantCulture));
			if (v.Length != 5)
			{
				Say("drag <x1> <y1> <x2> <y2> <seconds>");
				return;
			}
			int finger = ++m_LastFinger;
			Vector2 from = new Vector2(v[0], v[1]), to = new Vector2(v[2], v[3]);
			float start = Time.realtimeSinceStartup;
			m_Fingers.Add(finger);
			Input.PutFinger(finger, from);
			m_Each = delegate { Input.PutFinger(finger, Vector2.Lerp(from, to, v[4] > 0f ? (Time.realtimeSinceStartup - start) / v[4] : 1f)); };
			Wait(v[4], delegate
			{
				Input.PutFinger(finger, to);
				Say("dragged to " + to + ", held (release lifts it)");
			}, true);
		}

		void Release()
		{
			foreach (int finger in m_Fingers)
				Input.LiftFinger(finger);
			Say("released " + m_Fingers.Count + " finger(s)");
			m_Fingers.Clear();
		}

		// The gamepad: linked or not (the native side's message), a button pressed for a frame, a stick held at a value.
		void Pad(string line)
		{
			string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			float value = 0f, seconds = 0.1f;
			if (w.Length == 1 && (w[0] == "link" || w[0] == "unlink"))
			{
				GameObject.Find("PhonePlatform").SendMessage("IsLinkBluetoothHand", w[0] == "link" ? "1" : "0");
				Say("gamepad " + w[0] + "ed");
			}
			else if (w.Length == 1)
			{
				Input.SetButton(w[0], true);
				Wait(0f, delegate
				{
					Input.SetButton(w[0], false);
					Say("gamepad " + w[0] + " pressed");
				}, true);
			}
			else if (w.Length >= 2 && w.Length <= 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value)
				&& (w.Length == 2 || float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)))
			{
				Input.SetAxis(w[0], value);
				Wait(seconds, delegate
				{
					Input.SetAxis(w[0], 0f);
					Say("gamepad " + w[0] + " held at " + value);
				});
			}
			else
				Say("pad link|unlink|<button>|<axis> <value> [<seconds>]");
		}

		// The room's other account as a client in the room server's room of the fight.
		void PeerDoes(string what)
		{
			if (what == "")
			{
				m_Peer = Peer.JoinOther();
				if (m_Peer == null)
					Say("no room's fight with another account to join");
				else
					Say(m_Peer.Client.Player.name + " (" + m_Peer.Client.Player.UserId + ") joins the fight as player " + m_Peer.ID + " on side " + m_Peer.Team);
			}
			else if (m_Peer == null)
				Say("no peer: peer first");
			else if (what == "reborn")
			{
				m_Peer.Reborn();
				Say("peer reborn");
			}
			else if (what.StartsWith("move ") && what.Split(' ').Length == 3)
			{
				float[] to = Array.ConvertAll(what.Substring(5).Split(' '), w => float.Parse(w, CultureInfo.InvariantCulture));
				m_Peer.Move(to[0], to[1]);
				Say("peer walks to " + what.Substring(5));
			}
			else if (what.StartsWith("hit ") && CombatTool.first != null && m_Peer.PlayerGod)
				Say("peer sends no hit: the player is god on its side");
			else if (what.StartsWith("hit ") && CombatTool.first != null)
				Say("peer hits the player: " + what.Substring(4) + (m_Peer.Hit(int.Parse(what.Substring(4))) ? ", a kill, reported" : ""));
			else if (what == "plant")
			{
				m_Peer.Plant();
				Say("peer plants the bomb");
			}
			else if (what == "defuse")
			{
				m_Peer.Defuse();
				Say("peer defuses the bomb");
			}
			else if (what == "leave")
			{
				m_Peer.Leave();
				m_Peer = null;
				Say("peer left");
			}
			else
				Say("peer: peer, peer reborn, peer move <x> <z>, peer hit <damage>, peer plant, peer defuse, peer leave");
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

		// The login UI, the loading screen, then UIManager's shown windows, the old HudManager's, the tips, then the notices, each with its active objects.
		void ShowScreen()
		{
			Say("screen: level " + Application.loadedLevelName + ", AppState " + GameStart.State + ", frame " + Time.frameCount);
			AppStartManager start = AppStartManager.Inst;
			if (start != null && start.login != null && start.login.transform.parent != null)
				Window("login UI", start.login.transform.parent.gameObject);
			if (LoadingScenceProgressManager.Inst != null && LoadingScenceProgressManager.Inst.enabled)
				Window("loading screen", LoadingScenceProgressManager.Inst.gameObject);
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
			foreach (TextInfoPopupManager notices in UnityEngine.Object.FindObjectsOfType<TextInfoPopupManager>())
			{
				if (notices.popInfoList != null)
					Window("notices " + notices.popInfoList.popupType, notices.popInfoList.gameObject);
			}
			if (VRManager._Mode != EVRMode.Normal)
			{
				UICardboard headset = UnityEngine.Object.FindObjectOfType<UICardboard>();
				Say("VR " + VRManager._Mode + (headset != null ? ", the headset's field of view " + headset.cameraMain.fieldOfView : ""));
			}
			ShowFight();
		}

		// In a fight, what its view shows of the places: the player's and its heading, the joystick's centre on the screen,
		// the camera its aim is taken from (and its scene camera when off, its body's death animation, seen in the third person), the observer view
		// where it is on (its mode, the one it follows and where it is, where its camera stands; the referee's, with no player of its own), the others' places and the heading that faces each
		// (a monster's hp and its animator's parameters; the peer's, what its client received from the player), a drone's animator (and the state, e.g. the skill's clip, played last), and the weapons dropped (a bomb too).
		void ShowFight()
		{
			CombatViewerManager viewer = CombatViewerManager.Instance;
			Camera seen = viewer != null && viewer.targert != null ? viewer.targert.viewer.camera : null;
			string observed = viewer != null && !viewer.pause ? ", the observer view " + viewer.ViewType + (viewer.targert != null ? " on " + viewer.targert.ID + " (at " + viewer.targert.transform.position + ")"
				+ (seen != null && seen.enabled ? " from " + seen.transform.position : "") : "") : "";
			BasicController me = CombatTool.first;
			if (me == null)
			{
				// The referee's fight: no player of its own, what its view watches.
				if (observed != "")
					Say("fight: no player" + observed);
				return;
			}
			FightController player = me as FightController;
			float yaw = player != null && player.recoil != null ? player.recoil.rotate.touchEuler.y : me.transform.eulerAngles.y;
			MonoBehaviour person = player != null ? player.skinMgr.GetCurPerson() : null;
			ThirdAnimatorManager body = person != null ? person.GetComponent<ThirdAnimatorManager>() : null;
			Say("fight: the player at " + me.transform.position + " facing " + Mathf.RoundToInt((yaw % 360f + 360f) % 360f) + ", hp "
				+ Fighting.FightPlayerDataManager.Inst.GetSelf().curHp + ", the joystick at "
				+ (Vector2)ModeNotify.BroadcastmsgFun<Vector3>(ModeEvent.GetMoveAnchor) + " on a screen of " + Screen.width + "x" + Screen.height
				+ (player != null ? ", field of view " + player.look.scenecamera.fieldOfView : "")
				+ (CombatManager.Inst != null && CombatManager.Inst.other._Camera != null ? ", aiming from " + GameStart.PathOf(CombatManager.Inst.other._Camera.gameObject) : "")
				+ (player != null && !player.look.scenecamera.enabled ? ", its scene camera off" : "")
				+ (body != null && body.IsDieing() ? ", its body playing the death animation" : "")
				+ observed
				+ (player != null ? (player.motor != null && !player.motor.enabled ? ", its motor off" : "") + Body(player, false) + Sounds(player.effect) : ""));
			foreach (BasicController other in BasicController.allPlayer)
			{
				if (other == null || other == me || !other.gameObject.activeInHierarchy)
					continue;
				Vector3 to = other.transform.position - me.transform.position;
				FightController fighter = other as FightController;
				Say("  " + (fighter != null && fighter.view != null && fighter.view.owner != null ? fighter.view.owner.name : other.name) + " " + other.ID + " at " + other.transform.position + ", faced at " + Mathf.RoundToInt((Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg + 360f) % 360f)
					+ ", " + Mathf.RoundToInt(to.magnitude) + " m away" + (other is RaidMonController ? ", hp " + ((RaidMonController)other).GetData().curHp : "")
					+ (other is PveAIBase ? ", hp " + ((PveAIBase)other).FightData.curHp : "")
					+ (other is AIBase && ((AIBase)other).AnimaCtrl != null ? Parameters(((AIBase)other).AnimaCtrl._animator) : "")
					+ (fighter != null ? Body(fighter, true) : ""));
				if (m_Peer != null && other.ID == m_Peer.ID)
					foreach (string line in m_Peer.FromPlayer())
						Say("    its client received from the player: " + line);
			}
			foreach (Bullet tracer in UnityEngine.Object.FindObjectsOfType<Bullet>())
				Say("  the tracer " + tracer.name + " at " + tracer.transform.position);
			foreach (MuzzleFlash muzzle in UnityEngine.Object.FindObjectsOfType<MuzzleFlash>())
				Say("  the muzzle flash " + muzzle.name + " at " + muzzle.transform.position);
			foreach (UavAnimaComponent drone in UnityEngine.Object.FindObjectsOfType<UavAnimaComponent>())
			{
				string state = drone._animator != null ? Array.Find(Enum.GetNames(typeof(AnimaName)), n => drone._animator.GetCurrentAnimatorStateInfo(0).IsName(n)) : null;
				if (drone._animator != null)
					Say("  the drone " + drone.name + " at " + drone.transform.position + Parameters(drone._animator) + (state != null ? ", its state " + state : ""));
			}
			if (CombatManager.Inst != null && CombatManager.Inst.dropMgr != null)
			{
				foreach (DropWpon.Drop drop in (List<DropWpon.Drop>)typeof(DropWpon).GetField("_lst", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(CombatManager.Inst.dropMgr.wpon))
					Say("  on the ground: weapon " + drop.baseID + (drop.go != null ? " (" + drop.go.name + ") at " + drop.go.transform.position : ""));
			}
		}

		// A fighter's weapon hidden and, for another fighter, its third-person body's upper state (as a hit's flinch sets it)
		// and its death animation.
		static string Body(FightController fighter, bool other)
		{
			MonoBehaviour weapon = fighter.skinMgr.GetCurWeapon();
			MonoBehaviour person = fighter.ctrlMode == CtrlMode.Third ? fighter.skinMgr.GetCurPerson() : null;
			Animator animator = person != null ? person.GetComponent<Animator>() : null;
			ThirdAnimatorManager body = person != null ? person.GetComponent<ThirdAnimatorManager>() : null;
			return (weapon != null && !weapon.gameObject.activeSelf ? ", its weapon hidden" : "")
				+ (other && animator != null ? ", its upper body " + (NewAnimBlend.EUpperState)animator.GetInteger("UpperState") : "")
				+ (other && body != null && body.IsDieing() ? ", its body playing the death animation" : "");
		}

		// The clips last given to the player's voice and effect source and to its foot source (the landing's).
		static string Sounds(CombatEffectManager effect)
		{
			if (effect == null)
				return "";
			return (effect.effectAudio != null && effect.effectAudio.clip != null ? ", its last voice " + effect.effectAudio.clip.name : "")
				+ (effect.footAudio != null && effect.footAudio.clip != null ? ", its last step " + effect.footAudio.clip.name : "");
		}

		// An animator's integers and bools and the triggers set on it, not yet taken.
		static string Parameters(Animator animator)
		{
			if (animator == null)
				return "";
			List<string> said = new List<string>();
			foreach (AnimatorControllerParameter p in animator.parameters)
			{
				if (p.type == AnimatorControllerParameterType.Int)
					said.Add(p.name + " " + animator.GetInteger(p.name));
				else if (p.type == AnimatorControllerParameterType.Bool)
					said.Add(p.name + " " + animator.GetBool(p.name));
				else if (p.type == AnimatorControllerParameterType.Trigger && animator.GetBool(p.name))
					said.Add(p.name + " triggered");
			}
			return ", its animator: " + (said.Count > 0 ? string.Join(", ", said.ToArray()) : "nothing set");
		}

		void Window(string title, GameObject root)
		{
			if (!root.activeInHierarchy)
				return;
			Say(title);
			List(root.transform, GameStart.PathOf(root), false);
		}

		// off: an object above it is put out of the screen (as the fight HUD hides a banner, a panel or a prompt), where
		// nothing of it is drawn.
		void List(Transform t, string path, bool off)
		{
			string line = "  " + path;
			bool offHere = !off && OffScreen(t);
			UILabel label = t.GetComponent<UILabel>();
			UISprite sprite = t.GetComponent<UISprite>();
			UIInput input = t.GetComponent<UIInput>();
			UIToggle toggle = t.GetComponent<UIToggle>();
			UISlider slider = t.GetComponent<UISlider>();
			if (input != null)
				line += " [input \"" + Escape(input.value) + "\"]";
			else if (toggle != null)
				line += " [toggle " + (toggle.value ? "on" : "off") + "]";
			else if (slider != null)
				line += " [slider " + slider.value.ToString("0.###", CultureInfo.InvariantCulture) + "]";
			else if (IsButton(t.gameObject))
				line += " [button]";
			if (label != null)
				line += " \"" + Escape(label.text) + "\"" + (label.isVisible && !off && !offHere ? "" : " [hidden]");
			if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
				line += " [sprite " + sprite.spriteName + "]";
			if (offHere)
				line += " [off screen]";
			Say(line);
			Dictionary<string, int> seen = new Dictionary<string, int>();
			foreach (Transform child in t)
			{
				if (!child.gameObject.activeSelf)
					continue;
				int index;
				seen.TryGetValue(child.name, out index);
				seen[child.name] = index + 1;
				List(child, path + "/" + child.name + (index > 0 ? "[" + index + "]" : ""), off || offHere);
			}
		}

		// Put out of the screen by its place in the UI's units (the fight HUD hides its prompts and marker 1000 or 10000 units to the right).
		static bool OffScreen(Transform t)
		{
			Vector3 at = t.root.InverseTransformPoint(t.position);
			UIRoot ui = t.root.GetComponent<UIRoot>();
			float half = (ui != null ? ui.activeHeight : Screen.height) / 2f;
			return Mathf.Abs(at.y) > half || Mathf.Abs(at.x) > half * Screen.width / Screen.height;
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
