/*
 * A melee-style sweep attack shared by append units. The constructor sizes a screen-space strike
 * band from the idle ballistic data, Trigger starts a swing when the weapon logic allows it, and
 * animation-end callbacks toggle atkPause. While unpaused, Update checks every other player each
 * frame and collects those inside the band and within range as screen points. Each point is then
 * confirmed by a physics raycast that raises the damage, re-correction and effect events.
 * hasAtkIds, renewed on each Trigger, keeps a target from being hit twice in one swing.
 */
using Combat.Controller.Logic;
using Combat.Controller.Logic.Append;
using Combat.Data;
using static Combat.Data.CombatForm;
using Combat.Enum;
using Combat.SkinMgr.Model;
using System.Collections.Generic;
using UnityEngine;

namespace Combat.Controller.Logic.Append
{
    public class CombatGunAppend : CombatGunAppendBase
    {
        protected float _nextFireTime = 0f;
        protected bool _playSound = true;
        /// <summary>
        /// While true, Update does nothing; it starts true so no hits are checked before a swing
        /// unpauses it.
        /// </summary>
        protected bool atkPause;
        protected int updateRateLock;
        protected Rect _atkArea;

        /// <summary>
        /// IDs already struck during the current swing; -100 marks that the miss effect has already
        /// been shown.
        /// </summary>
        protected List<int> hasAtkIds;
        protected List<Vector2> screenPoints;

        public CombatGunAppend(CombatGunLogicBasic logic, CombatFormUnit unit, Data.CombatPlayer player, EventNotifyBase<ushort> notify) :
            base(logic, unit, player, notify)
        {
            atkPause = true;
            _atkArea = new Rect();
            _atkArea.x = Screen.width * 0.33f;
            _atkArea.y = Screen.height * -0.5f;
            _atkArea.width = Screen.width * 0.33f;
            _atkArea.height = Screen.height * 1.30f;

            _playSound = true;
            screenPoints = new List<Vector2>();

            Equipballistic ballistic = _unit.dyn.GetCurrentBallistic(CombatMotorState.Idling);
            // The band is centred horizontally. With lateralbase 0.4 on a 1920x1080 screen, tx is
            // 0.3, giving x 576 and width 768 (xMax 1344), and y -540 with height 1404 (yMax 864),
            // which reaches past the screen vertically.
            float tx = (1 - ballistic.lateralbase) / 2;
            _atkArea.x = Screen.width * tx;
            _atkArea.y = Screen.height * -0.5f;
            _atkArea.width = Screen.width * ballistic.lateralbase;
            _atkArea.height = Screen.height * 1.30f;
            _unit.dyn.InitPenetration();
        }

        public override bool OnWaitFire()
        {
            return this._logic.OnWaitFire(_unit);
        }

        public override void Trigger()
        {
            // A swing starts only when the weapon logic reports no wait. Resetting hasAtkIds and
            // _playSound lets the new swing hit the same targets and play the hit sound again.
            if (!OnWaitFire())
            {
                _doing = true;
                _playSound = true;
                hasAtkIds = new List<int>();
                if (_playSound)
                {
                    _notify.broadcast<string, int>((ushort)ModelEvent.PLAY_SOUND, _unit.perf.fireSound, -1);
                }
                _notify.broadcast<int>((ushort)ModelEvent.FIRE, 0);
                _notify.broadcast<object[]>((ushort)ModelEvent.ANIMATION_PLAY, new object[] { (byte)3, (byte)0 });
            }
        }

        public override void OnAnimationClipPlayEnded(AnimState state)
        {
            switch (state)
            {
                // Hit checks are live from the end of Fire2In until the end of Fire2Loop0, and the
                // end of Fire2Out clears Doing.
                case AnimState.Fire2In:
                    atkPause = false;
                    break;
                case AnimState.Fire2Loop0:
                    atkPause = true;
                    break;
                case AnimState.Fire2Out:
                    _doing = false;
                    break;
            }
        }

        public override void Update()
        {
            if (atkPause)
            {
                return;
            }
            List<BasicController> players = BasicController.allPlayer;
            BasicController playerLocal;
            Vector3 centerPos;
            Vector2 centerPos2;
            Vector2 enemyPos;

            Vector2 ca = new Vector2(this._camera.transform.position.x, this._camera.transform.position.z);
            // Range is scaled by 0.001: a range of 2500 gives a reach of 2.5 world units, used
            // both for ray length and for the distance tests.
            float checkRange = _unit.dyn.att.range * 0.001f;
            int len = players.Count;
            for (int i = 0; i < len; i++)
            {
                playerLocal = players[i];
                if (hasAtkIds == null)
                {
                    hasAtkIds = new List<int>();
                }
                // Skips the local player and any target already hit in this swing.
                if (playerLocal.ID == PhotonNetwork.player.ID || hasAtkIds.Contains(playerLocal.ID))
                {
                    continue;
                }
                // For raid monsters, a point checkRange ahead of the camera counts as a hit when
                // it is at or above the monster's SkinRoot height and its horizontal distance to
                // the monster is within GetRadius.
                if (playerLocal.isRaidMon)
                {
                    centerPos = _camera.transform.position + _camera.transform.forward.normalized * checkRange;
                    Transform stTra = playerLocal.transform.Find("LookCamera/SkinRoot");
                    if (centerPos.y >= stTra.transform.position.y)
                    {
                        centerPos2 = new Vector2(centerPos.x, centerPos.z);
                        enemyPos = new Vector2(playerLocal.transform.position.x, playerLocal.transform.position.z);
                        if (Vector2.Distance(centerPos2, enemyPos) <= playerLocal.GetRadius())
                        {
                            hasAtkIds.Add(playerLocal.ID);
                            screenPoints.Add(_camera.WorldToScreenPoint(centerPos));
                        }
                    }
                }
                else
                {
                    // For players, the screen positions of the Spine2 and R Calf bones are read
                    // from the skin's aim points, stopping once both are non-zero. Without a skin,
                    // a point 1.40 above the player is used instead.
                    MonoBehaviour skin = playerLocal.notify.broadcastFun<MonoBehaviour>((ushort)ModelEvent.GET_HOLDSTATE);
                    Vector3 screenCenterPos = Vector3.zero;
                    Vector3 screenCeterToe = Vector3.zero;
                    if (skin != null)
                    {
                        CombatSkinPersonThird third = (skin as CombatSkinPersonThird);
                        List<Transform> points = third.aim.points;
                        for (int j = 0; j < points.Count; j++)
                        {
                            if (points[j].name.Contains("Spine2"))
                            {
                                screenCenterPos = _camera.WorldToScreenPoint(points[j].position);
                            }
                            if (points[j].name.Contains("R Calf"))
                            {
                                screenCeterToe = _camera.WorldToScreenPoint(points[j].position);
                            }
                            if (screenCenterPos != Vector3.zero && screenCeterToe != Vector3.zero)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        screenCenterPos = _camera.WorldToScreenPoint(playerLocal.self.position + 1.40f * Vector3.up);
                    }
                    // A screen z below 0.1 means the point is behind or almost on the camera, so
                    // this player is ignored.
                    if (screenCenterPos.z < 0.1f)
                    {
                        continue;
                    }
                    // Either bone inside the band is enough, but the player must also pass the
                    // range test in ContainerZ.
                    if (ContanierXY(screenCenterPos) || ContanierXY(screenCeterToe))
                    {
                        if (ContainerZ(playerLocal))
                        {
                            hasAtkIds.Add(playerLocal.ID);
                            screenPoints.Add(screenCenterPos);
                        }
                    }
                }
            }

            if (screenPoints.Count > 0)
            {
                for (int j = 0; j < screenPoints.Count; j++)
                {
                    int playerLayer = GetAtkLayer();
                    // The confirming ray goes through the target's screen x at mid-screen height,
                    // so the body's vertical position doesn't matter. Only hits within checkRange
                    // on the team mask count.
                    Ray ray = _camera.ScreenPointToRay(new Vector2(screenPoints[j].x, Screen.height / 2));
                    if (Physics.Raycast(ray, out RaycastHit hit, checkRange, playerLayer))
                    {
                        Transform temp = hit.transform;
                        Equipattribute equipData = _unit.dyn.att;

                        int layer = temp.gameObject.layer;
                        int layerSelf = _player.team == FightTeam.TeamB ? 19 : (_player.team == FightTeam.TeamA ? 17 : 18);
                        MonoBehaviour behaviour = _notify.broadcastFun<MonoBehaviour>((ushort)ModelEvent.GET_HOLDSTATE);
                        Transform fireTra = ((CombatSkin)behaviour).firePoint;
                        // Parameters are: form ID, hit point, ray origin (the fire point, or the
                        // scene camera when there is none), an empty slot, hit layer, no prefab
                        // type, the bullet name, and the root tag of what was hit.
                        object[] param = new object[]{
                            _unit.formID,
                            hit.point,
                            fireTra == null ? _look.scenecamera.transform.position : fireTra.position,
                            null, layer, Pool.PrefabType.None, "bullet1",
                            hit.transform != null ? hit.transform.root.gameObject.tag : string.Empty
                        };

                        // Uses the same team filter as the stun shot. _playSound lets the hit
                        // sound play only on the first damaging hit of a swing.
                        if (layer != layerSelf || layer == 19)
                        {
                            if (_playSound)
                            {
                                _playSound = false;
                                _notify.broadcast<string, int>((ushort)ModelEvent.PLAY_SOUND, _unit.perf.firemanSound, -1);
                            }
                            _notify.broadcast<RaycastHit, CombatFormUnit>((ushort)ModelEvent.RAYCAST_LOGIC, hit, _unit);
                        }
                        if (_notify != null)
                        {
                            _notify.broadcast<object[]>((ushort)ModelEvent.SHOOT_RECORRECT, param);
                        }
                        _notify.broadcast<RaycastHit, CombatFormUnit>((ushort)ModelEvent.RAYCAST_LOGIC_EFFECT, hit, _unit);
                    }
                }
            }
            else
            {
                // When no target was collected, one centre-screen ray against mask 256 is cast.
                // Recording -100 makes it happen at most once per swing.
                Ray ray = _camera.ScreenPointToRay(new Vector2(Screen.width / 2, Screen.height / 2));
                if (!hasAtkIds.Contains(-100) && Physics.Raycast(ray, out RaycastHit hit, checkRange, 256))
                {
                    _notify.broadcast<RaycastHit, CombatFormUnit>((ushort)ModelEvent.RAYCAST_LOGIC_EFFECT, hit, _unit);
                    hasAtkIds.Add(-100);
                }
            }
            // Cleared every frame, so points are only processed in the frame that found them.
            screenPoints.Clear();
        }

        protected bool Contanier(Vector3 vector)
        {
            // Strict bounds: a point exactly on the band's edge is outside, unlike in ContanierXY.
            if (_atkArea.x < vector.x && vector.x < _atkArea.xMax && _atkArea.y < vector.y && vector.y < _atkArea.yMax)
            {
                return true;
            }
            return false;
        }

        protected bool ContanierXY(Vector3 vector)
        {
            // Inclusive bounds on screen x and y only; z is ignored, so points behind the camera
            // must be filtered out before calling.
            if (_atkArea.x <= vector.x && vector.x <= _atkArea.xMax && _atkArea.y <= vector.y && vector.y <= _atkArea.yMax)
            {
                return true;
            }
            return false;
        }

        protected bool ContainerZ(BasicController bc)
        {
            // Measures the target along the camera's horizontal facing by projecting the
            // camera-to-target offset onto forward with y removed. Example: a camera at (0,1.6,0)
            // facing +z and a target at (0,0,2) give length 2, which passes for range 2500 (2.5)
            // and fails for 1500.
            Vector3 tarPos = bc.transform.position;
            Vector3 forward = _camera.transform.rotation * Vector3.forward;
            forward = new Vector3(forward.x, 0, forward.z);
            Vector3 camPos = new Vector3(this._camera.transform.position.x, this._camera.transform.position.y, this._camera.transform.position.z);
            tarPos = new Vector3(tarPos.x, 0, tarPos.z);
            Vector3 toEne = Vector3.Project(camPos - tarPos, forward);
            if (_unit.dyn.att.range * 0.001f > toEne.magnitude)
            {
                return true;
            }
            return false;
        }

        public virtual int GetAtkLayer()
        {
            // A separate layer mask for TeamB, for TeamA and for any other team, used by the
            // confirming rays.
            return _player.team == FightTeam.TeamB ? 524544 : (_player.team == FightTeam.TeamA ? 262400 : 131328);
        }
    }
}
