/*
 * Adds automatic-gun recoil handling to the sniper logic: each frame it refreshes crosshair spread
 * and decays shotCount and recoil with the same rules as the submachine gun logic, then updates
 * the secondary logic and finally the field-of-view manager. Secondary fire triggers the secondary
 * logic on press when not reloading or taking in and when it is not already busy.
 */
using UnityEngine;

using static Combat.Data.CombatForm;
using Combat.Controller.Look;
using Combat.Controller.Logic;
using Combat.Enum;


using Combat.Data;

using Combat.Controller.Logic.Append;

namespace Combat.Controller.Logic
{
    public class SuperSniperLogicFirst : SniperLogicFirst
    {
        public SuperSniperLogicFirst()
        {

        }

        public override void OnUpdate(CombatMotorState state)
		{
			_motorState = state;
			base.OnUpdate(state);

			if (cur != null)
			{
				Equipballistic ball = cur.dyn.GetCurrentBallistic(_motorState);
				_recoil.baseSpread = Mathf.Max(0, ball.crosshair);
			}
			if(_recoil.shotCount > 0 && Time.realtimeSinceStartup > _cdTime)
			{
				_recoil.shotCount --;
			}
			if(_recoil.kickUp > - 0.1f)
			{
				_recoil.kickUp = 0;
			}
			else
			{
				_recoil.kickUp = Mathf.Lerp(_recoil.kickUp , 0 , 0.09f);
			}

			if(_recoil.kickLateral > 0 && _recoil.kickLateral < 0.005f)
			{
				this.smoothShotCount = 0;
				_recoil.kickLateral = 0;
			}
			else	if(_recoil.kickLateral < 0 && _recoil.kickLateral > - 0.005f)
			{
				this.smoothShotCount = 0;
				_recoil.kickLateral = 0;
			}
			else
			{
				_recoil.kickLateral = Mathf.Lerp(_recoil.kickLateral , 0 , 0.09f);
			}


			OnResume();

			if(subLogic != null)
			{
				subLogic.Update();
			}

			// The field-of-view manager runs last, after recoil and secondary logic for this
			// frame.
			if(_fovManager != null)
			{
				_fovManager.Update();
			}
		}


        protected override void Fire2(bool press)
		{
			if(press && subLogic != null && !subLogic.Doing && !reloading && !_taking)
			{
				showing = false;
				subLogic.Trigger();
			}
		}


    }
}
