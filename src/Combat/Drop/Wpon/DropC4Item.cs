/*
 * Drop item for the C4 bomb. DropWpon.AddDropC4 creates it, calls AddForce and then AddEffect;
 * after that, DropWpon ticks OnUpdate and calls OnDestroy on pickup or cleanup. An installed bomb
 * only falls along the inherited parabola until it is grounded. A dropped bomb runs the base
 * update, and once its timer has run out it broadcasts UI_COMBAT_SHOW_C4 with hide = false.
 */
namespace Combat.Drop.Wpon
{
    using UnityEngine;
    using Combat.Enum;
    public class DropC4Item : DropWponItem
    {
        public GameObject effect;

        /// <summary>
        /// Set by AddEffect. It picks the falling-only update for an installed bomb or the base
        /// timed update for a dropped one.
        /// </summary>
        private bool _install;

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Sends hide = true so the marker goes away with the bomb.
            BroadcastC4(true);
        }

        public void AddEffect(bool install)
        {
            _install = install;

            // Reminder objects are parented to _self, so they follow the bomb's model.
            if (effect == null)
            {
                if (install)
                {
                    ResoucesLoadC4_pretend_remind(_self);
                }
                else
                {
                    CombatAudio.Inst.Play(SoundType.EFFECT, "bombs on the ground");
                    ResoucesLoadC4_remind(_self);
                }
            }
        }

        public override void OnUpdate()
        {
            if (_install)
            {
                if (!parabola.ground && _self != null)
                {
                    _self.position += parabola.GetDeltaVelocity(_self.position);
                }
            }
            else
            {
                base.OnUpdate();
                // Once the inherited _destroyTime is below zero, this broadcasts hide = false
                // again on every frame.
                if (_destroyTime < 0)
                {
                    BroadcastC4(false);
                }
            }
        }

        void BroadcastC4(bool hide)
        {
            // A bomb whose model was not created has no place to mark.
            if (_self == null)
            {
                return;
            }
            _self.TransformDirection(new Vector3(0.07f, 0.07f, 0.12f));
            Fighting.FightPlayerData player = Fighting.FightPlayerDataManager.Inst.GetPlayer(PhotonNetwork.player.ID);
            // When the local player has no entry in the data manager, TeamA is used.
            FightTeam    team   = (player == null) ? FightTeam.TeamA : player.team;
            EventNotify.Broadcastmsg<bool, FightTeam, Vector3>(EventID.UI_COMBAT_SHOW_C4, hide, team, _self.TransformPoint(new Vector3(0.07f, 0.3f, -0.12f)));
        }

        public static GameObject ResoucesLoadC4_remind(Transform root)
        {
            if (root != null)
            {
                GameObject original = (GameObject)UnityEngine.Resources.Load("Prefabs/effect/UI/C4_remind", typeof(GameObject));
                original = Object.Instantiate(original) as GameObject;
                original.transform.parent = root;
                original.transform.Reset();
                original.transform.localPosition = new Vector3(0.09f, 0.04f, -0.11f);
                return original;
            }
            return null;
        }

        public static GameObject ResoucesLoadC4_pretend_remind(Transform root)
        {
            if (root != null)
            {
                GameObject original = (GameObject)UnityEngine.Resources.Load("Prefabs/effect/UI/C4_pretend_remind", typeof(GameObject));
                original = Object.Instantiate(original) as GameObject;
                original.transform.parent = root;
                original.transform.Reset();
                original.transform.localPosition = new Vector3(-0.05f, 0.04f, -0.09f);
                return original;
            }
            return null;
        }
    }
}
