/*
 * Makes the submachine gun alternate barrels: a hit goes out from the right fire point on an even
 * count and from the left on an odd one, and count advances per reported hit. Releasing the
 * trigger resets count, so each burst opens on the right barrel. Firing replaces the base hit
 * reporting and always broadcasts GunFire with the barrel appended to the payload.
 */
using UnityEngine;


using Combat.Controller.Look;
using Combat.Controller.Logic;
using Combat.Enum;


using Combat.Controller.Logic.Append;

namespace Combat.Controller.Logic
{
	public class SunchaSubmachineGunLogicFirst : SubmachineGunLogicFirst {
		
		/// <summary>
		/// Hits reported since the trigger was last released; its parity picks the barrel.
		/// </summary>
		private int count;
		
		public SunchaSubmachineGunLogicFirst()
		{
			
		}

		protected override void Fire (bool press)
		{
			base.Fire (press);
			// Runs after base.Fire, so a release resets count for the next burst.
			if(!press)
			{
				count = 0;
			}

		}

		/// <summary>
		/// Called once per hit by the inherited Penetration, so a shot through several objects also
		/// alternates barrels between its hits.
		/// </summary>
		protected override void FireResult (RaycastHit hit)
		{
            CombatTool.ClearLastHitPos();
            MonoBehaviour beh = _notify.broadcastFun<MonoBehaviour>(Combat.CustomActionConst.GetCombatSkin);
            if (beh == null)
            {
                return;
            }
            // If there is no left fire point, an odd shot sends no events and count still
            // advances, so the next shot uses the right barrel.
            if (count %2 == 0)
            {
                Transform go = ((Combat.SkinMgr.Model.CombatSkin)beh).firePoint;
                Firing(hit, go, FirePoint.right);
            }
            else
            {
                Transform go = ((Combat.SkinMgr.Model.CombatSkin)beh).firePointLeft;
                if (go != null)
                {
                    Firing(hit, go, FirePoint.left);
                }
                else
                {
                    count ++;
                }
            }
		}
        /// <summary>
        /// Unlike the base FireResult it keeps no per-body list and puts no penetration test on
        /// GunFire, and it sends GunFireHitResult before GunFireHit.
        /// </summary>
        private void Firing(RaycastHit hit,Transform bil, Combat.Enum.FirePoint point)
        {
            Transform hurter = null;
            object[] objs = new object[]{cur.formID,
                                        hit.transform != null ? hit.point : _look.scenecamera.transform.position + _look.scenecamera.transform.forward * 100 ,
                                        bil == null ?  _look.scenecamera.transform.position : bil.position,
                                        null,
                                        8,
                                        Pool.PrefabType.BULLET,
                                        "bullet1",
                                        hit.transform != null ? hit.transform.root.gameObject.tag : string.Empty,
                                        point};
            hurter = hit.transform;

            if (_notify != null)
            {
                _notify.broadcast<object[]>(Combat.CustomActionConst.GunFire, objs);
            }

            if (hurter != null)
            {
                int layer = hurter.gameObject.layer;

                int team = _player.team == FightTeam.TeamNone ? AvatarLayer : (_player.team == FightTeam.TeamA ? AvatarRedLayer : AvatarBlueLayer);
                objs[1] =  hit.point;
                objs[4] =  layer;

                _notify.broadcast<RaycastHit,Combat.Data.CombatForm.CombatFormUnit>( Combat.CustomActionConst.GunFireHitResult , hit ,cur);
					
                if( layer != team || layer == AvatarLayer ) //不是队友 硬 或者场景
                {
                    _notify.broadcast<RaycastHit,Combat.Data.CombatForm.CombatFormUnit>( Combat.CustomActionConst.GunFireHit , hit ,cur);
                }

            }


            count ++;
        }
	}
}
