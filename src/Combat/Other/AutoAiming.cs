/*
 * Steers a player's aim toward nearby enemy body joints. Update copies the tuning values from the
 * Equipattribute into shared static fields. At most every 0.05 seconds of real time it rebuilds
 * the candidates: GetAimingPoints keeps visible, living, non-god opponents from
 * AimController.Inst.lst, GetAimingJointing picks each one's joint closest to the aim direction,
 * and CheckIsAiming locks a target when none is held. On every call HasTargetAiming rechecks the
 * held target and, until the aim has settled on it, raises onAimChangeQua with the rotation toward
 * it. isReach records that settling, and the target setter clears it whenever the target's root
 * object changes.
 */
using Combat.SkinMgr;
using Combat.SkinMgr.Model;
using System.Collections.Generic;
using UnityEngine;

namespace Combat.Other
{
    public class AutoAiming
    {
        /// <summary>
        /// Static, so every AutoAiming instance shares these values and each Update call with a
        /// non-null attr overwrites them from its own Equipattribute.
        /// </summary>
        public static float aimspeed;
        public static float aimrange;
        public static float aimminrange;
        public static float aimintensify;
        /// <summary>
        /// Camera-to-target distance, set in HasTargetAiming just before ReachToTarget divides by
        /// it.
        /// </summary>
        public static float aimdistance;
        private Transform _preRoot;
        private Transform _preTarget;
        private Transform _target;
        private Transform _targetroot;
        private Transform _willTarget;
        /// <summary>
        /// Real-time moment after which the next candidate refresh may run.
        /// </summary>
        private float _curTime;
        private float _sleepTime;
        private List<CombatSkinPersonThird.AimPoint> _aimPoint = new List<CombatSkinPersonThird.AimPoint>();
        private List<Transform> _aimJoint = new List<Transform>();
        /// <summary>
        /// Refresh period in seconds of Time.realtimeSinceStartup, so the throttle runs on real
        /// time and ignores Time.timeScale.
        /// </summary>
        float interval = 0.05f;
        private Equipattribute attr;

        public Transform target
        {
            get { return _target; }
            // Remembers the previous target and its root, then resets isReach when the new target
            // belongs to a different root object or is null, so moving to another joint of the
            // same character keeps a settled aim while changing characters restarts the pull.
            set
            {
                if (_preTarget != value)
                {
                    _preTarget = _target;

                    if (_preTarget != null)
                    {
                        _preRoot = _preTarget.root;
                    }
                }

                _target = value;

                _targetroot = _target == null ? null : _target.root;

                if (_preRoot != _targetroot || _targetroot == null)
                {
                    isReach = false;
                }
            }
        }

        public bool isReach;

        // 瞄准吸附回调
        public OnAimChangeDelta onAimChange;
        public OnAimChangeQua onAimChangeQua;

        public delegate void OnAimChange(float vX, float vY);

        public delegate void OnAimChangeDelta(Vector3 delta);

        public delegate void OnAimChangeQua(Quaternion qua, float speed);

        /// <summary>
        /// Returns true only on calls where the aim is being pulled toward a target, and hit is
        /// overwritten by the casts made along the way. With a null attr nothing is refreshed and
        /// the result is false.
        /// </summary>
        public virtual bool Update(Camera camera, Quaternion qua, ref RaycastHit hit, int layer, Equipattribute attr)
        {
            this.attr = attr;
            if (attr != null)
            {
                aimspeed = attr.aimspeed;
                aimrange = attr.aimrange;
                aimminrange = attr.aimminrange;
                aimintensify = attr.aimintensify;

                // Throttles the three list-building steps, which must run in this order because
                // each reads the list the previous one filled.
                if (Time.realtimeSinceStartup > _curTime)
                {
                    _curTime = Time.realtimeSinceStartup + interval;
                    GetAimingPoints(camera, ref hit, layer);
                    GetAimingJointing(qua, camera.transform);
                    CheckIsAiming();
                }

                // Runs on every call, even between refreshes, so the held target is rechecked each
                // time.
                return this.HasTargetAiming(camera, qua, ref hit, layer);
            }
            return false;
        }

        /// <summary>
        /// 是否拥有瞄准目标 
        /// </summary>
        protected virtual bool HasTargetAiming(Camera camera, Quaternion qua, ref RaycastHit hit, int layer)
        {
            bool flag = false;
           
            if (target != null)
            {
                // Drops the target when the line from the camera to it first meets something on
                // layer 8 or 27 rather than on the aim layer.
                Physics.Linecast(camera.transform.position, target.position, out hit,
                1 << layer | 1 << 27 | 1 << 8);

                if (hit.transform != null)
                {
                    if (hit.transform.gameObject.layer == 8
                       || hit.transform.gameObject.layer == 27)
                    {
                        target = null;
                    }
                }

                if (target != null)
                {
                    // The target's root must carry a BasicController whose ID resolves to a cached
                    // player; otherwise the lock is released.
                    Combat.Controller.BasicController bc = Combat.Controller.BasicController.Get(_targetroot);
                    if (bc == null)
                    {
                        target = null;
                        return false;
                    }

                    Fighting.FightPlayerData playerData = CombatTool.playerCache.GetPlayer(bc.ID);
                    if (playerData == null || playerData.god || playerData.isDead)
                    {
                        target = null;
                    }
                    else
                    {
                        aimdistance = (target.position - camera.transform.position).magnitude;

                        // Guards the division in ReachToTarget against a target at the camera's
                        // exact position.
                        if (aimdistance == 0)
                        {
                            aimdistance = 0.01f;
                        }

                        Vector3 delta = Vector3.zero;

                        //如果目标在瞄准范围内
                        if (CheckTargetIsInArea(qua, camera.transform.position, target, ref delta))
                        {
                            // Until the aim settles, ReachToTarget checks whether the angle gap
                            // has fallen under the settle threshold.
                            if (!isReach)
                            {
                                if (ReachToTarget(ref delta))
                                {
                                    isReach = true;
                                }
                            }
                            else
                            {
                                // Once settled, the lock is kept only while a 300-unit ray along
                                // the current aim direction still hits the same character's root
                                // on the aim layer.
                                Vector3 d = qua * Vector3.forward;
                                Physics.Raycast(camera.transform.position, d, out hit, 300f, 1 << layer);

                                if (hit.transform == null || hit.transform.root != _targetroot)
                                {
                                    isReach = false;
                                    target = null;
                                }
                            }

                            // A pull is issued only while the aim has not settled, so a settled
                            // aim is left to the player's own input.
                            if (!isReach && target != null)
                            {
                                flag = true;

                                AimingTarget(qua, camera.transform.position, target.position);
                            }
                        }
                        else
                        {
                            isReach = false;
                            target = null;
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 得到对象的瞄准部位
        /// </summary>
        private void GetAimingPoints(Camera camera, ref RaycastHit hit, int layer)
        {
            // Rebuilds _aimPoint from scratch while walking AimController.Inst.lst backward, so
            // _aimPoint holds the kept entries in reverse order.
            _willTarget = null;
            _aimPoint.Clear();
            List<CombatSkinPersonThird.AimPoint> APs = AimController.Inst.lst;
            if (APs == null || APs.Count == 0)
            {
                return;
            }
            int count = APs.Count;
            Transform root = null;
            while (--count > -1)
            {
                CombatSkinPersonThird.AimPoint point = APs[count];
                root = point.root;
                if (root.gameObject.layer != layer)
                {
                    continue;
                }

                Fighting.FightPlayerData playerData =
                    Fighting.FightPlayerDataManager.Inst.GetPlayer(point.ownerID);
                // Skips missing, god and dead players, and players on the local team unless the
                // aim layer is 19.
                if (playerData == null || playerData.god || playerData.isDead ||
                    (layer != 19 && playerData.team == PhotonTool.round.selfTeam)) //队友不收集
                {
                    continue;
                }

                // A point is dropped only when the line to one unit above its root is first
                // blocked on layer 8 or 27; a clear line or a hit on the aim layer keeps it.
                if (Physics.Linecast(camera.transform.position,
                  root.position + (Vector3.up), out hit,
                  1 << layer | 1 << 27 | 1 << 8))
                {
                    if (hit.collider.gameObject.layer == 8
                        || hit.collider.gameObject.layer == 27)
                    {
                        continue;
                    }
                }
                _aimPoint.Add(point);
            }
        }

        /// <summary>
        /// For each kept point, finds the joint inside the aim range whose angle gap to touchQua
        /// has the smallest magnitude, adding at most one joint per point. Walking _aimPoint
        /// backward undoes the reversal made by GetAimingPoints, so _aimJoint follows the order of
        /// AimController.Inst.lst.
        /// </summary>
        private List<Transform> GetAimingJointing(Quaternion touchQua, Transform self)
        {
            _aimJoint.Clear();

            if (_aimPoint.Count > 0)
            {
                int count = _aimPoint.Count;
                while (count-- > 0)
                {
                    CombatSkinPersonThird.AimPoint point = _aimPoint[count];
                    List<Transform> data = point.points;
                    int jtCount = data.Count;
                    float dis = 0;
                    float last_dis = 10000;
                    int index = -1;
                    for (int i = 0; i < jtCount; i++)
                    {
                        Vector3 delta = Vector3.zero;
                        if (!CheckTargetIsInArea(touchQua, self.position, data[i], ref delta))
                        {
                            continue;
                        }

                        dis = delta.magnitude;

                        if (last_dis > dis)
                        {
                            index = i;
                            last_dis = dis;
                        }
                    }

                    if (index >= 0)
                    {
                        _aimJoint.Add(data[index]);
                    }
                }
            }
            return _aimJoint;
        }

        /// <summary>
        /// Acts only while no target is held. With more than two candidate joints no target is
        /// chosen; with one or two, the first joint is locked.
        /// </summary>
        private void CheckIsAiming()
        {

            if (target == null && _aimJoint.Count > 0)
            {
                if (_aimJoint.Count > 2)     //吸附全部去除
                {
                    target = null;
                    return;
                }
                if (_aimJoint[0].root != _targetroot)
                {
                    target = _aimJoint[0];
                }
            }
        }

        /// <summary>
        /// Measures the angle gap between touchQua and the direction from selfPos to target on each
        /// Euler axis, folding values past 180 degrees; for example a raw gap of 350 or of -350
        /// becomes 10. The target counts as inside when both the x and y gaps are at most aimrange
        /// degrees.
        /// </summary>
        private bool CheckTargetIsInArea(Quaternion touchQua, Vector3 selfPos, Transform target, ref Vector3 delta)
        {
            Quaternion eqe = ALG.LookAt(target.position, selfPos);

            delta = eqe.eulerAngles - touchQua.eulerAngles;
            delta.x = Mathf.Abs(delta.x) > 180 ? 360 - Mathf.Sign(delta.x) * delta.x : delta.x;
            delta.y = Mathf.Abs(delta.y) > 180 ? 360 - Mathf.Sign(delta.y) * delta.y : delta.y;

            //如果目标在瞄准范围内
            if (Mathf.Abs(delta.x) > aimrange || Mathf.Abs(delta.y) > aimrange)
            {
                return false;
            }
            return true;
        }

        private bool ReachToTarget(ref Vector3 delta)
        {
            // The settle threshold shrinks with distance and is capped at aimminrange. Example
            // with aimminrange 2 and aimintensify 1: at distance 20 it is min(2, 10*2/20*1) = 1
            // degree, and at distance 5 it is min(2, 4) = 2.
            float detla = Mathf.Min(aimminrange, 10 * (aimminrange / aimdistance * aimintensify));

            if (Mathf.Abs(delta.x) < detla && Mathf.Abs(delta.y) < detla)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hands the look rotation toward the target, together with aimspeed, to the onAimChangeQua
        /// listener; with no listener nothing happens.
        /// </summary>
        private void AimingTarget(Quaternion touchQua, Vector3 selfPos, Vector3 target)
        {
            Quaternion eq = ALG.LookAt(target, selfPos);

            if (onAimChangeQua != null)
            {
                onAimChangeQua(eq, aimspeed);
            }
        }
    }
}
