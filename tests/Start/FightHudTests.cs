// The fight HUD (winFightUIManage) in the bot map, started once for the class as BattleTests starts it: the HUD's
// buttons act on the local player (crouch, jump, the next weapon).
using System;
using Combat;
using Combat.Controller;
using Combat.Data;
using Combat.Enum;
using CSUI.Core;
using Start;
using UnityEngine;
using Xunit;
using static Tests.Start.MainMenuFixture;

namespace Tests.Start
{
	public sealed class BotMapFixture : IDisposable
	{
		// The bot map with the fight HUD, its round playing; loaded again where a test has left it.
		public Transform Hud()
		{
			if (Application.loadedLevelName != "CombatScene")
			{
				Aimap map = XmlsManager.Inst.aimap.getDataById(2001);
				GameProData.Inst().equipList.BattleSelectWeaponByMode(XmlsManager.Inst.modes.getDataById(map.modes.ToString()).weapons);
				GameObject.Find("__Lobby").GetComponent<ConnectMenu>().Invoke_StarAIMap(map);
				Assert.True(Until(() => Application.loadedLevelName == "CombatScene" && GameStart.Shown(HudType.winFightUIManage) != null, 8000), "the map is not loaded: " + Application.loadedLevelName);
			}
			Assert.True(Until(() => PhotonTool.roundState == RoundState.Playing, 5000), "the round does not start");
			return GameStart.Shown(HudType.winFightUIManage).transform;
		}

		public void Dispose()
		{
			if (Application.loadedLevelName == "CombatScene")
			{
				CombatManager.LeftRoom();
				Until(() => GameStart.InMainMenu(), 8000);
			}
		}
	}

	[Collection("MainMenu")]
	public class FightHudTests : IClassFixture<BotMapFixture>
	{
		readonly BotMapFixture m_Map;

		public FightHudTests(MainMenuFixture game, BotMapFixture map)
		{
			Assert.True(game.Reached, "the start stopped at " + game.StoppedAt);
			m_Map = map;
		}

		[Fact]
		public void TheHudsButtonsCrouchJumpAndSwitchTheLocalPlayersWeapon()
		{
			Transform controls = m_Map.Hud().Find("CtrlRoot/UIFightController(Clone)");
			Assert.True(controls.gameObject.activeInHierarchy, "the controls are not shown at the spawn");
			FightController player = (FightController)CombatTool.first;
			Assert.True(Until(() => player.motor.grounded, 1000), "the player is not on the ground");

			GameStart.Press(controls.Find("Part-Controller/BtnDun").gameObject);
			Assert.True(player.motor.inputCrouch, "the crouch button does not crouch");
			Assert.Equal("batt_6_icon_man_stand", controls.Find("Part-Controller/BtnDun/Sprite").GetComponent<UISprite>().spriteName);
			Until(() => false, 20);
			GameStart.Press(controls.Find("Part-Controller/BtnJump").gameObject);
			Assert.False(player.motor.inputCrouch, "the jump does not stand the player up");
			float ground = player.transform.position.y, top = ground;
			Until(() => { top = Math.Max(top, player.transform.position.y); return false; }, 30);
			Assert.True(top > ground + 0.05f, "the jump does not lift the player: " + top);

			PlayerWponCache weapons = CombatTool.firstCache;
			int held = weapons.curWponSID;
			GameStart.Press(controls.Find("ChangeGun/BtnGunRight").gameObject);
			Assert.True(Until(() => weapons.curWponSID != held, 200), "the next-weapon button does not switch the weapon");
		}
	}
}
