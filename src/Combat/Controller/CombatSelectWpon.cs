/*
 * Starts the weapon switch for a fight controller in two steps. Init queues three loads (the
 * character model, the weapon icon and the weapon animation) and passes SelectWpon to the loader
 * as its callback. SelectWpon then applies the weapon to the player's data, skin, animator, gun
 * logic and movement, and sends the RPC. The wponID field links the two steps: a callback whose
 * weapon no longer matches it only marks its transaction complete.
 */
using UnityEngine;
using Combat.Controller.Move;
using Combat.Game;
using Combat.SkinMgr;
using AppStart;
using AppStart.Version;
using Combat.Data;
using Combat.Enum;
using Combat.SkinMgr.Model;

namespace Combat.Controller
{
	/// <summary>
	/// 玩家进入选择武器
	/// </summary>
	public class CombatSelectWpon
	{
		FightController _ctrl;
		CombatBehaviourTransaction.TXN _txn;
		public int wponID;

		public CombatSelectWpon()
		{
		}

		/// <summary>
		/// True for the id 1000001 or for 0, so a cleared selection also counts as skippable. The
		/// instance overload below accepts only 1000001.
		/// </summary>
		public static bool Skip(int wponID)
		{
			return wponID == 1000001 || wponID == 0;
		}

		public bool Skip()
		{
			return wponID == 1000001;
		}

		public void Clear()
		{
			// A pending SelectWpon callback then sees a mismatch and completes without applying
			// its weapon.
			wponID = 0;
		}

		//选择武器
		public void Init(BasicController ctrl,CombatBehaviourTransaction.TXN txn, AyncLoaderQueue loader)
		{
			_ctrl = ctrl as FightController;
			FightRunData wpon = txn.wpon;
			Fighting.FightPlayerData fd = CombatTool.playerCache.GetPlayer(_ctrl.ID);
			SkinData skin = _ctrl.skin;
			Character person = combatSkinCharacter.GetPlayerCharacterData(skin.curID, skin.Type, fd.team);

			// Recorded before loading starts, so a later Init or Clear replaces it and a slower,
			// older load is ignored.
			wponID = wpon.baseID;
			var loadUnit = new CombatBehaviourTransaction.LoaderUnit();
			loadUnit.txn = txn;

			var ver = Version.New();
			ver.id = 300000;
			ver.name = person.modef;
			loadUnit.Add(ver);

			var icon = wpon.curForm.ui;
			var logic = wpon.curForm.Primary.perf;

			ver = Version.New();
			ver.id = 300000;
			ver.name = SkinTool.GetFirstWponURL(icon.picid);
			loadUnit.Add(ver);

			ver = Version.New();
			ver.id = 600000;
			ver.name = logic.animation;
			loadUnit.Add(ver);

			loader.Begin(SelectWpon, loadUnit);
		}

		//选择武器
		public void SelectWpon(CombatBehaviourTransaction.TXN txn)
		{
			FightRunData wpon = txn.wpon;
			// The transaction still has to be marked complete here, or whatever waits on it would
			// never finish.
			if (wpon.baseID != wponID)
			{
				txn.isComplete = true;
				return;
			}
			// data[0] and data[1] are unboxed with direct casts, so the transaction must carry an
			// EquipformType and a bool in these slots.
			EquipformType shape = (EquipformType)txn.data[0];
			bool isTwo = (bool)txn.data[1];

			SkinData skin = _ctrl.skin;
			Fighting.FightPlayerData fd = CombatTool.playerCache.GetPlayer(_ctrl.ID);
			fd.wponID = wpon.baseID;
			_ctrl.skinMgr.ShortLoad(skin.curID, _ctrl.player.team, wpon, CtrlMode.RPCController);
			MonoBehaviour cg = _ctrl.notify.broadcastFun<MonoBehaviour>(ControllerEvent.GetGunCore);
			// Animator, gun logic, movement and the RPC run only when a gun core object was
			// returned. The two event broadcasts after this block run either way.
			if (cg)
			{
				_ctrl.animCtrl.InitAnimStateMac(cg.GetComponent<Animator>(), (WponType)wpon.curForm.ui.subclass, new object[] { wpon.curForm.Primary.perf.logictype });
				_ctrl.logicMgr.InitGunLoigc(wpon, _ctrl.recoil, _ctrl.look, isTwo);
				var m = _ctrl.motor as CombatFPSController;
				// Stored values are scaled by 0.001. For example, with charSpeed 5000, weight 10
				// and upWeight 20: (5000 − 200) × 0.001 = 4.8. Crouch is then 1.44 and slow walk
				// 2.496.
				m.idle.speed = (_ctrl.skinMgr.lastSkin.person.charSpeed - wpon.curForm.Primary.dyn.att.weight * CombatTool.uavAdd.upWeight) * 0.001f;
				m.crouch.speed = m.idle.speed * 0.3f;
				var slow = m.idle.speed * 0.52f;

				// Reapplied at once so the current stance picks up the new speeds without waiting
				// for the next input change.
				m.movement.walkSpeed = m.inputCrouch ? m.crouch.speed : (m.inputSlowWalk ? slow : m.idle.speed);
				m.jumping.baseHeight = _ctrl.skinMgr.lastSkin.person.jump * (1 / 10f);
				// The Wl game mode replaces the skin-based height with a fixed 4.5. Otherwise,
				// jump 30 gives 3.
				m.jumping.baseHeight = PhotonTool.lastRoomData.gameMode == GameMode.Wl.ToString() ? 4.5f : m.jumping.baseHeight;
				var op = CombatTool.RPC_SelectWpon(wpon, skin, fd);
				_ctrl.notify.broadcast(ControllerEvent.RPCInitWpon, op);
			}
			EventNotify.Broadcastmsg(FightEvent.SelectWpon, wpon);
			ModeNotify.Broadcastmsg(ModeEvent.CombatSelectWpon, wpon);
			txn.isComplete = true;
		}
	}
}
