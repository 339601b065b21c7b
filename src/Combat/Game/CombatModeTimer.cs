/*
 * Base for combat modes that run two countdowns, a wait timer and a round timer, through
 * TimerSystem. Each Start method resets its Timer, wires the finish and interval callbacks,
 * registers the timer only if TimerSystem.Inst exists, and then calls the interval handler once
 * with 0. That first call changes no counter and only pushes the label or round notice. Interval
 * handlers subtract the received value times 0.001, truncated, from the shared PhotonTool.round
 * counters. Finish handlers broadcast a notice and reset the timer.
 */
using UnityEngine;
using Combat.Data;
using Fighting;
using static TimerSystem;
using Combat.Game;
using Combat.Enum;

namespace Combat.Game
{
	public abstract class CombatModeTimer : ObjDebug 
	{
		/// <summary>
		/// Text sent with every wait-label update. Subclasses can replace the default.
		/// </summary>
		protected string _waitTimerContent = "Loading...";

		protected Timer _waitTimer = new Timer();
		protected Timer _roundTimer = new Timer();

		protected virtual void WaitTimerStart(int time)
		{
			// Recreates the wait timer if it was set to null, so Reset below has an object to work
			// on.
			if (_waitTimer == null)
			{
				_waitTimer = new Timer();
			}
			_waitTimer.Reset();
			_waitTimer.isComplete = false;
			_waitTimer.callback = WaitTimerFinish;
			_waitTimer.intervalCallback = WaitTimerInterval;
			_waitTimer.lifeTime = time;

			if (TimerSystem.Inst != null)
			{
				TimerSystem.Inst.AddTimer(_waitTimer);
			}
			// An argument of 0 subtracts (int)(0 * 0.001) = 0, so this only refreshes the label
			// straight away.
			WaitTimerInterval(0);
		}

		protected virtual void WaitTimerInterval(int time)
		{
			// Truncates, so 1500 subtracts 1 and any value below 1000 subtracts nothing.
			PhotonTool.round.waitTime -= (int)(time * 0.001f);
			SetWaitForTimeLabel(time, _waitTimerContent);
		}

		protected virtual void WaitTimerFinish()
		{
			ResetTimer(_waitTimer);
			SetWaitForTimeLabel(-1, _waitTimerContent);
		}

		protected virtual void SetWaitForTimeLabel(int id, string content)
		{
			// -1 is the sentinel from WaitTimerFinish. It broadcasts a null content instead of the
			// wait text.
			if (id == -1)
				EventNotify.Broadcastmsg((ushort)EuiNotifyKey.Fp_RespawnLabel, -1, (string)null);
			else
				EventNotify.Broadcastmsg((ushort)EuiNotifyKey.Fp_RespawnLabel, id, content);
		}

		protected virtual void RoundTimerStart(int time)
		{
			// A non-positive time ends the round at once, and no timer is registered.
			if (time <= 0)
			{
				RoundTimerFinish();
				return;
			}
			_roundTimer.Reset();
			_roundTimer.isComplete = false;
			_roundTimer.callback = RoundTimerFinish;
			_roundTimer.intervalCallback = RoundTimerInterval;
			_roundTimer.lifeTime = time;

			if (TimerSystem.Inst != null)
			{
				TimerSystem.Inst.AddTimer(_roundTimer);
			}
			RoundTimerInterval(0);
		}

		protected virtual void RoundTimerInterval(int time)
		{
			PhotonTool.round.roundTime -= (int)(time * 0.001f);
			EventNotify.Broadcastmsg((ushort)EuiNotifyKey.Fp_RoundTimeAct);
		}

		protected virtual void RoundTimerFinish()
		{
			EventNotify.Broadcastmsg((ushort)EuiNotifyKey.Fp_RoundTimeAct);
			ResetTimer(_roundTimer);
		}

		protected virtual void ResetTimer(Timer timer)
		{
			// Only a timer not yet complete is removed from TimerSystem and cleared. Reset runs in
			// both cases. Unlike the Start methods, this assumes TimerSystem.Inst is set.
			if (!timer.isComplete)
			{
				TimerSystem.Inst.Remove(timer);
				timer.Clear();
			}
			timer.Reset();
		}

		/// <summary>
		/// Same removal as ResetTimer, but the timer keeps its settings because Reset is not
		/// called.
		/// </summary>
		protected virtual void StopTimer(Timer timer)
		{
			if (!timer.isComplete)
			{
				TimerSystem.Inst.Remove(timer);
				timer.Clear();
			}
		}
	}
}
