/*
 * A melee charge-style attack that reuses the target sweep in CombatGunAppend. Trigger starts a
 * swing without the fire-wait check. Animation-end callbacks then open and close the window in
 * which the inherited Update looks for targets.
 */
using System.Collections.Generic;
using UnityEngine;
using Combat.Data;
using Combat.Game;
using static Combat.Data.CombatForm;
using Combat.SkinMgr.Model;
using Combat.Controller.Logic;

namespace Combat.Controller.Logic.Append
{
    public class CombatAppendMeleeStoragePower : CombatGunAppend
    {
        public CombatAppendMeleeStoragePower(CombatGunLogicBasic logic, CombatFormUnit unit, Data.CombatPlayer player, EventNotifyBase<ushort> notify):
            base(logic, unit, player, notify)
	    {

	    }

        public override void Trigger()
        {
            // Unpausing here, rather than at the end of Fire2In as the base class does, lets
            // Update start hitting targets on the first frame of the swing. hasAtkIds is renewed
            // so every target can be struck once again.
            atkPause = false;
            _doing = true;
            _playSound = true;
            hasAtkIds = new List<int>();
            if (_playSound)
            {
                _notify.broadcast<string, int>((ushort)ModelEvent.PLAY_SOUND, _unit.perf.fireSound, -1);
            }
            _notify.broadcast<int>((ushort)ModelEvent.FIRE2START, 0);
            _notify.broadcast<int>((ushort)ModelEvent.ACCURACY, 0);
            _notify.broadcast<object[]>((ushort)ModelEvent.ANIMATION_PLAY, new object[2] { (byte)3, (byte)0 });
        }

        public override void OnAnimationClipPlayEnded(Combat.Enum.AnimState state)
        {
            switch (state)
            {
                case Combat.Enum.AnimState.Fire2In:
                    break;
                case Combat.Enum.AnimState.Fire2Loop0:
                    atkPause = true;
                    break;
                case Combat.Enum.AnimState.Fire2Out:
                    _doing = false;
                    break;
            }
        }
    }
}
