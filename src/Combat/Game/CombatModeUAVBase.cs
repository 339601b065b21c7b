/*
 * Combat mode built on CombatModeAth whose overrides pass through to the base. It adds a reset
 * tied to ownerID and a game-over broadcast after each round end.
 */
using UnityEngine;
using Combat.Data;
using Fighting;
using static TimerSystem;
using Combat.Game;
using Combat.Enum;

namespace Combat.Game
{
	public class CombatModeUAVBase : CombatModeAth
	{
		public CombatModeUAVBase()
			: base()
		{

		}

		public override void Init()
		{
			base.Init();
		}

		internal override void OnUpdate()
		{
			base.OnUpdate();
		}

		protected override bool EnterBattleInitPlayerData(int ownerID, object[] data, ref int index)
		{
			return base.EnterBattleInitPlayerData(ownerID, data, ref index);
		}

		protected override void OnEventCall(PhotonNetR code, object[] data)
		{
			base.OnEventCall(code, data);
		}

		protected override void GameOver(object[] data)
		{
			base.GameOver(data);
		}

		public void ResetPlayerByOwnerId(int targetId)
		{
			// Acts only when targetId matches this mode's ownerID. Other ids are ignored.
			if (ownerID == targetId)
			{
				LimitManager.Instace.Clear();
				EventNotify.Broadcastmsg((ushort)EuiNotifyKey.Fp_WarSucc);
			}
		}
		protected override void OnPlayerDieByOwnerID(PlayerDMG hurter, PlayerDMG killer)
		{
			base.OnPlayerDieByOwnerID(hurter, killer);
		}

		protected override void RoundEnd(object[] data)
		{
			// Base round handling runs first, then the enum name of AIMoveState.GameOver is
			// broadcast as a string.
			base.RoundEnd(data);
			Broadcast.BroadcastMsg.Instance.Broadcast(AIMoveState.GameOver.ToString());
		}
	}
}
