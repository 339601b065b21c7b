// The player's inputs through the fight HUD in the bot map, loaded once for the class (BotMapFixture): a finger pushed
// up from the HUD's joystick moves the player forward (the joystick's knob follows it) and the player stops when it
// is lifted; a drag on the right of the screen turns the player. The aim button zooms the scene camera to the rifle's
// scope (its scoped unit's attributes in use) and, tapped again, back. The bot's weapon dropped at the player's feet
// (as a bot drops it at its death) shows the HUD's pick button, whose press puts it in the player's hand. The grenade
// button puts the loadout's grenade in hand; the fire button pressed and let go throws it (one grenade spent), and it
// explodes, hurting the bot within its range. In a team deathmatch from a room, the knife's stabs from the fire button
// hurt and kill the other player (whose client receives the player's knife, moves and stab), and after a turn right and
// back the rifle's shot at his eyes takes his head.
using System;
using Combat;
using Combat.Controller;
using Combat.Controller.Logic;
using Combat.Data;
using Combat.Enum;
using Combat.Game;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;

namespace Tests.Start
{
	[Collection("MainMenu")]
	public class FightInputsTests : IClassFixture<BotMapFixture>
	{
		readonly BotMapFixture m_Map;

		public FightInputsTests(MainMenuFixture game, BotMapFixture map)
		{
			Assert.True(game.Reached, "the start stopped at " + game.StoppedAt);
			m_Map = map;
		}

		// One finger put down at from, moved to to until seen holds (or a while), then lifted, as the start's drag.
		internal static bool Finger(Vector2 from, Vector2 to, Func<bool> seen, int frames = 60)
		{
			Input.PutFinger(3, from);
			Until(() => false, 2);
			Input.PutFinger(3, to);
			bool ok = Until(seen, frames);
			Input.LiftFinger(3);
			Until(() => false, 3);
			return ok;
		}

		// The player turned by drags on the right of the screen until it faces the point, as the start's drags turn it.
		internal static void TurnTo(Vector3 point)
		{
			FightController player = (FightController)CombatTool.first;
			Vector2 right = new Vector2(Screen.width * 0.7f, Screen.height * 0.5f);
			for (int i = 0; i < 10; i++)
			{
				Vector3 to = point - player.transform.position;
				float turn = ((Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg - player.recoil.rotate.touchEuler.y) % 360f + 540f) % 360f - 180f;
				if (Math.Abs(turn) < 2f)
					return;
				Finger(right, right + new Vector2(Mathf.Clamp(turn * 4f, -300f, 300f), 0f), () => false, 2);
			}
		}

		// The HUD's fire button held in short bursts (the aim settling between them) until done holds, or that many,
		// as the start's holds.
		internal static bool HoldFire(Func<bool> done, int bursts)
		{
			GameObject fire = GameStart.Shown(HudType.winFightUIManage).transform.Find("CtrlRoot/UIFightController(Clone)/Part-Controller/BtnShoot").gameObject;
			for (int i = 0; i < bursts && !done(); i++)
			{
				Touches.Down(fire);
				Until(done, 6);
				Touches.Up(fire);
				Until(done, 20);
			}
			return done();
		}

		[Fact]
		public void TheJoystickMovesThePlayerAndADragOnTheScreenTurnsIt()
		{
			Transform hud = m_Map.Hud();
			FightController player = (FightController)CombatTool.first;
			Assert.True(Until(() => player.motor.grounded, 1000), "the player is not on the ground");
			Transform knob = hud.Find("CtrlRoot/UIFightController(Clone)/TouchMove/Finger");
			Vector3 centre = knob.position, at = player.transform.position, forward = player.transform.forward;
			Vector2 joystick = ModeNotify.BroadcastmsgFun<Vector3>(ModeEvent.GetMoveAnchor);
			float pushed = 0f;
			Assert.True(Finger(joystick + new Vector2(-40f, 60f), joystick + new Vector2(-40f, 240f), () =>
			{
				pushed = Math.Max(pushed, knob.position.y - centre.y);
				return Vector3.Dot(player.transform.position - at, forward) > 0.5f;
			}), "the joystick does not move the player forward: " + at + " -> " + player.transform.position);
			Assert.True(pushed > 0f, "the joystick's knob does not follow the finger");
			Assert.Equal(Vector3.zero, player.motor.inputMoveDirection);
			Assert.Equal(centre, knob.position);

			float yaw = player.recoil.rotate.touchEuler.y;
			Vector2 right = new Vector2(Screen.width * 0.7f, Screen.height * 0.5f);
			Assert.True(Finger(right, right + new Vector2(200f, 0f), () => player.recoil.rotate.touchEuler.y > yaw + 5f),
				"the drag does not turn the player: " + yaw + " -> " + player.recoil.rotate.touchEuler.y);
		}

		[Fact]
		public void TheAimButtonZoomsTheRiflesSightAndAgainBack()
		{
			Transform hud = m_Map.Hud();
			FightController player = (FightController)CombatTool.first;
			Assert.True(Until(() => player.skinMgr.GetCurWeapon() != null, 2000), "the rifle is not in hand");
			Camera scene = player.look.scenecamera;
			float normal = scene.fieldOfView;
			GameObject aim = hud.Find("CtrlRoot/UIFightController(Clone)/Part-Controller/BtnShoot2").gameObject;
			UICamera.Notify(aim, "OnPress", true);
			UICamera.Notify(aim, "OnPress", false);
			Assert.True(Until(() => scene.fieldOfView == 30f, 30), "the aim does not zoom to the rifle's scope: " + scene.fieldOfView);
			Assert.Same(player.currLogic.form.units[1], player.currLogic.frist.Cur);
			UICamera.Notify(aim, "OnPress", true);
			UICamera.Notify(aim, "OnPress", false);
			Assert.True(Until(() => scene.fieldOfView == normal, 30), "the second aim does not zoom back: " + scene.fieldOfView);
			Assert.Same(player.currLogic.form.units[0], player.currLogic.frist.Cur);
		}

		[Fact]
		public void AWeaponDroppedNearThePlayerIsPickedUpFromTheHudsPickButton()
		{
			Transform hud = m_Map.Hud();
			FightController player = (FightController)CombatTool.first;
			Assert.True(Until(() => player.skinMgr.GetCurWeapon() != null, 2000), "the rifle is not in hand");
			FightRunData gun = BOTManager.Instance.TeamBList[0].WponCtrl.GunData;
			object[] data = CombatTool.RPC_ThrowWpon(gun, player.transform.position, true);
			Equipui ui = EquipTool.GetEquipuiDataByEquip(gun.baseID);
			CombatManager.Inst.dropMgr.wpon.AddDropWpon(data, ui.picid, ui.icon);
			Transform pick = hud.Find("CtrlRoot/UIFightController(Clone)/BtnPick");
			UILabel name = pick.Find("Name").GetComponent<UILabel>();
			Assert.True(Until(() => name.text.Contains(ui.name) && pick.localPosition.x < 9000, 200), "the pick button does not offer the dropped weapon");
			GameStart.Press(pick.gameObject);
			PlayerWponCache weapons = CombatTool.firstCache;
			Assert.True(Until(() => weapons.curWeaponItem.ordeId == (int)data[0], 200), "the pressed pick does not put the weapon in hand");
			Assert.True(pick.localPosition.x >= 9000, "the pick button stays after the pickup");
		}

		[Fact]
		public void TheGrenadeButtonPutsTheGrenadeInHandAndTheFireButtonThrowsIt()
		{
			Transform controls = m_Map.Hud().Find("CtrlRoot/UIFightController(Clone)");
			FightController player = (FightController)CombatTool.first;
			PlayerWponCache weapons = CombatTool.firstCache;
			Assert.True(Until(() => player.skinMgr.GetCurWeapon() != null, 2000), "the rifle is not in hand");
			int rifle = weapons.curWponSID;
			GameStart.Press(controls.Find("BtnGrenade").gameObject);
			Assert.True(Until(() => player.currLogic != null && player.currLogic.frist is GrenadeLogicFirst, 300), "the grenade is not in hand: " + weapons.curWponSID);
			Assert.Equal(3010101, weapons.curWponSID);
			CombatDynData grenades = player.currLogic.frist.Cur.dyn;
			int left = grenades.leaveCartridge;
			GameObject fire = controls.Find("Part-Controller/BtnShoot").gameObject;
			Until(() => false, 20);
			UICamera.Notify(fire, "OnPress", true);
			Until(() => false, 10);
			UICamera.Notify(fire, "OnPress", false);
			BOTBase bot = BOTManager.Instance.TeamBList[0];
			int hp = bot.FightData.curHp;
			Projectile thrown = null;
			Assert.True(Until(() => (thrown = UnityEngine.Object.FindObjectOfType<Projectile>()) != null, 300), "no grenade thrown");
			Assert.Equal(left - 1, (int)grenades.leaveCartridge);
			UILabel count = controls.Find("BtnGrenade/Num").GetComponent<UILabel>();
			Assert.True(Until(() => count.text == (left - 1).ToString(), 30), "the grenade button's count reads \"" + count.text + "\"");
			Vector3 blast = thrown.transform.position;
			Assert.True(Until(() => { if (thrown != null) blast = thrown.transform.position; return thrown == null && UnityEngine.Object.FindObjectOfType<ExplosionDamage>() != null; }, 300), "the grenade does not explode");
			// Within the blast's range (equipattribute 3010101: 5 m) the bot is hurt.
			if (Vector3.Distance(blast, bot.transform.position + Vector3.up) < 4.5f)
				Assert.True(Until(() => bot.FightData.curHp < hp, 30), "the blast does not hurt the bot: " + blast + " " + bot.transform.position);
			GameStart.Press(controls.Find("Part-Controller/BtnQuickChange").gameObject);
			Assert.True(Until(() => weapons.curWponSID == rifle && !(player.currLogic.frist is GrenadeLogicFirst), 300), "the rifle is not back in hand");
			Until(() => false, 60);
		}

		// A team deathmatch from a room, the other player's client (Cid, the other side) joined and the round playing.
		Peer RoomFight()
		{
			m_Map.Dispose();
			Until(() => false, 20);
			RoomsTests.OpenCreateRoom();
			const string CreateRoom = "UIRoot/UINormalWindowRoot/winCreateRoom_v1/";
			RoomsTests.Tap(CreateRoom + "Maps/Grid/1");
			RoomsTests.Tap(CreateRoom + "Buttons/btnCreatRoom");
			RoomsTests.Tap(CreateRoom + "NoticePanel/Mask/BtnCreate");
			Assert.True(Until(() => GameStart.Shown(HudType.winWaitRoom_v1) != null), "the wait room is not shown");
			RoomsTests.Tap("UIRoot/UINormalWindowRoot/winWaitRoom_v1/Root/StartPanel/BtnStart");
			Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && CombatTool.first != null, 8000), "the match is not loaded: " + Application.loadedLevelName);
			Fighting.FightPlayerData mine = Fighting.FightPlayerDataManager.Inst.GetPlayer(CombatTool.first.ID);
			Peer cid = Peer.Join("Cid", "20003", FightTeam.TeamB);
			Assert.True(Until(() => PhotonTool.roundState == RoundState.Playing && BasicController.Get(cid.ID) != null && !mine.god, 3000), "no round against the other player");
			return cid;
		}

		// In a team deathmatch from a room, the knife (the next weapon) in hand, walked up to 2 m of the other player and
		// facing his body: a press of the fire button stabs him (MeleeLogicFirst, its hit sent as a bullet's through the room
		// server) for the knife's damage, and the next stabs kill him, which ends the fight.
		[Fact]
		public void TheKnifesStabHurtsAndKillsTheOtherPlayerInARoomsFight()
		{
			Peer cid = RoomFight();
			Fighting.FightPlayerData mine = Fighting.FightPlayerDataManager.Inst.GetPlayer(CombatTool.first.ID);
			Fighting.FightPlayerData his = Fighting.FightPlayerDataManager.Inst.GetPlayer(cid.ID);
			Transform him = BasicController.Get(cid.ID).transform;
			Transform controls = GameStart.Shown(HudType.winFightUIManage).transform.Find("CtrlRoot/UIFightController(Clone)");
			FightController player = (FightController)CombatTool.first;
			Assert.True(Until(() => player.skinMgr.GetCurWeapon() != null, 2000), "the rifle is not in hand");
			GameStart.Press(controls.Find("ChangeGun/BtnGunRight").gameObject);
			Assert.True(Until(() => player.currLogic.frist is MeleeLogicFirst && player.skinMgr.GetCurWeapon() != null, 300), "the knife is not in hand: " + CombatTool.firstCache.curWponSID);
			Assert.Equal(2010101, CombatTool.firstCache.curWponSID);

			Vector2 joystick = ModeNotify.BroadcastmsgFun<Vector3>(ModeEvent.GetMoveAnchor);
			Assert.True(Finger(joystick, joystick + new Vector2(0f, 180f), () => Vector3.Distance(player.transform.position, him.position) < 2.3f, 3000), "the player does not reach the other player");
			TurnTo(him.position);
			// The look lowered to his body (a stab at the eyes' height meets his head, four times the damage).
			Vector2 right = new Vector2(Screen.width * 0.7f, Screen.height * 0.5f);
			Finger(right, right - new Vector2(0f, 70f), () => false, 2);
			Until(() => false, 40);
			GameObject fire = controls.Find("Part-Controller/BtnShoot").gameObject;
			GameStart.Press(fire);
			Assert.True(Until(() => his.curHp < 100, 100), "the stab does not hurt the other player");
			// The knife's damage (equipattribute 2010101: 50) less its fall-off over the distance, as the shooter's client
			// reckons it.
			Assert.InRange(his.curHp, 50, 52);
			Assert.False(his.isDead);
			// His client received the player's weapon (the knife), its moves (the realtime stream, whose last puts the
			// player by him) and the stab.
			Assert.Contains(cid.Client.Received, r => (string)r[0] == "RPC" && (string)r[2] == "Sync_SelectWpon" && (int)((object[])r[3])[0] == 2010101);
			Assert.Contains(cid.Client.Received, r => (string)r[0] == "RPC" && (string)r[2] == "Sync_Fire");
			byte[] moves = (byte[])((object[])cid.Client.Received.FindLast(r => (string)r[0] == "Event" && (byte)r[1] == (byte)PhotonNetR.RPCMove)[2])[0];
			CombatStream stream = new CombatStream();
			stream.Stream.Write(moves, 0, moves.Length);
			Assert.Equal(player.ID, stream.ReceiveByte());
			stream.ReceiveBytes(4);
			Assert.InRange(Vector3.Distance(stream.ReceiveVector3(), him.position), 0f, 2.5f);
			Assert.True(HoldFire(() => his.isDead, 60), "the stabs do not kill the other player: " + his.curHp);
			Assert.Equal(1, mine.killNum);
			Assert.True(Until(() => UIFightBatlleReport.Inst != null && UIFightBatlleReport.Inst.gameObject.activeInHierarchy), "the fight's result is not shown");
			Assert.Equal(FightTeam.TeamA, PhotonTool.round.winTeam);
			GameStart.Press(UIFightBatlleReport.Inst.transform.Find("ReturnGameButton").gameObject);
			BackFromFight();
			cid.Leave();
		}

		// In a room's fight the rifle's shot at the open sky (the look raised) sends the other player's client its tracer
		// towards the point 100 m ahead of the eye along the aim, not 100 m from the world's origin.
		[Fact]
		public void TheRiflesShotAtTheSkySendsItsTracerAheadAlongTheAim()
		{
			Peer cid = RoomFight();
			FightController player = (FightController)CombatTool.first;
			Assert.True(Until(() => player.skinMgr.GetCurWeapon() != null, 2000), "the rifle is not in hand");
			Vector2 right = new Vector2(Screen.width * 0.7f, Screen.height * 0.5f);
			Finger(right, right + new Vector2(0f, 300f), () => false, 10);
			Until(() => false, 20);
			Transform eye = player.look.scenecamera.transform;
			Vector3 from = eye.position, ahead = eye.forward;
			HoldFire(() => false, 1);
			object[] shot = cid.Client.Received.Find(r => (string)r[0] == "RPC" && (string)r[2] == "Sync_Fire");
			Vector3 to = (Vector3)((object[])shot[3])[1];
			Assert.True(Vector3.Distance(to, from + ahead * 100f) < 1f, "the tracer from " + from + " along " + ahead + " goes to " + to);
			PhotonNetwork.LeaveRoom();
			CombatManager.LeftRoom();
			BackFromFight(2);
			cid.Leave();
		}

		// In a room's fight the player turned right and back and facing the other player: the rifle's shot at his eyes
		// (aimed from the player's own camera, which the mode's birth gives the fight's aim) takes his head, his 100 hp in
		// the first hit, as the room server carries it back (a body hit takes 29).
		[Fact]
		public void AfterATurnRightAndBackTheRiflesShotTakesTheOtherPlayersHead()
		{
			Peer cid = RoomFight();
			FightController player = (FightController)CombatTool.first;
			Assert.True(Until(() => player.skinMgr.GetCurWeapon() != null, 2000), "the rifle is not in hand");
			Vector2 right = new Vector2(Screen.width * 0.7f, Screen.height * 0.5f);
			Finger(right, right + new Vector2(200f, 0f), () => false, 10);
			Finger(right + new Vector2(200f, 0f), right, () => false, 10);
			Fighting.FightPlayerData his = Fighting.FightPlayerDataManager.Inst.GetPlayer(cid.ID);
			Assert.True(HoldFire(() => his.isDead, 30), "the other player is not killed: " + his.curHp);
			object[] hit = cid.Client.Received.Find(r => (string)r[0] == "RPC" && (string)r[2] == "Sync_DoDamage");
			Assert.Equal(0, (int)((object[])hit[3])[0]);
			Assert.True(Until(() => UIFightBatlleReport.Inst != null && UIFightBatlleReport.Inst.gameObject.activeInHierarchy), "the fight's result is not shown");
			GameStart.Press(UIFightBatlleReport.Inst.transform.Find("ReturnGameButton").gameObject);
			BackFromFight();
			cid.Leave();
		}
	}
}
