/*
 * Keeps the list of overhead health bars (CombatUIHp) for the fight, plus a shared focus value and
 * camera that the bars read. Init resets the focus and subscribes to the events that change it and
 * the camera. Add creates a bar for a controller that has player data, Get and both Remove
 * overloads find bars by owner ID, and Refresh drops bars whose controller is gone. OnUpdate runs
 * once per frame and either passes the focus to each bar or hides them all. The file also holds
 * three small data classes: stacked slow effects, per-player stat multipliers and team spawn
 * points.
 */
using System;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Fighting;
using UnityEngine;
using System.Collections.Generic;
using Combat;
using Combat.Enum;
using Combat.Game;

namespace Combat.Other
{
    /// <summary>
    /// 血量条信息
    /// </summary>
    public class HpUIManager
    {
        #region Members

        /// <summary>
        /// -1 means no attack focus and -2 hides every bar; any other value is the owner ID passed
        /// to each bar's OnUpdate.
        /// </summary>
        private static int attackFocus = -1;
        /// <summary>
        /// Static, so every manager shares one camera. It is set by the reborn event, by
        /// SetLookCam, or by OnUpdate in views other than first person.
        /// </summary>
        private static Camera _camera;

        private List<CombatUIHp> lst = new List<CombatUIHp>();

        #endregion Members

        #region Properties

        /// <summary>
        /// camera
        /// </summary>
        public static Camera firstCamera
        {
            get { return _camera; }
            set { _camera = value; }
        }

        public static int focus
        {
            get { return attackFocus; }
        }

        #endregion Properties

        #region Init

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            attackFocus = -1;

            ModeNotify.Add<Camera>(ModeEvent.G_PlayerFirstReborn, GamePlayerFirstReborn);
            EventNotify.Add<int>((ushort)AttackEvent.HP_AttackFocus, RefreshHPAttackFocus);
            EventNotify.Add<bool>((ushort)AttackEvent.HPAllHide, RefreshHPAllHide);
        }

        protected void RefreshHPAllHide(bool allHide)
        {
            // Un-hiding returns to -1, so any focus set before hiding is lost.
            attackFocus = allHide ? -2 : -1;
        }

        protected void RefreshHPAttackFocus(int ownerID)
        {
            attackFocus = ownerID;
        }

        public void Add(BasicController ctrl)
        {
            // Raid modes and any VR mode other than Normal get no bars, and a controller without
            // FightPlayerData is skipped.
            if (PhotonTool.lastRoomData.ModeType == FightModeType.RaidTri3
                || PhotonTool.lastRoomData.ModeType == FightModeType.Raid)
                return;

            if (VRManager._Mode != EVRMode.Normal || ctrl == null)
                return;

            FightPlayerData data = FightPlayerDataManager.Inst.GetPlayer(ctrl.ID);
            // There is no duplicate check: adding the same controller twice gives two bars, and
            // Get and Remove only find the first one.
            if (data != null)
                lst.Add(new CombatUIHp(data, _camera));
        }

        public CombatUIHp Get(BasicController ctrl)
        {
            // Linear scan that returns the first bar with a matching owner ID, or null. ctrl is
            // dereferenced, so it must not be null.
            for (int i = lst.Count, count = 0; count < i; count++)
                if (lst[count].ownerID == ctrl.ID)
                    return lst[count];
            return null;
        }

        public void Remove(int ownerID)
        {
            // Only the first matching bar is cleared and removed.
            for (int i = lst.Count, count = 0; count < i; count++)
                if (lst[count].ownerID == ownerID)
                {
                    lst[count].Clear();
                    lst.RemoveAt(count);
                    break;
                }
        }

        public void Remove(BasicController ctrl)
        {
            // Like the ID overload it stops at the first match, but it removes the bar without
            // calling Clear on it.
            for (int i = lst.Count, count = 0; count < i; count++)
                if (lst[count].ownerID == ctrl.ID)
                {
                    lst.RemoveAt(count);
                    break;
                }
        }

        public void OnUpdate()
        {
            // Outside first-person view the camera is re-read every frame from the local
            // FightController's scene camera. If that controller is missing or is not a
            // FightController, no bar is updated or hidden that frame.
            if (CombatViewerManager.Instance.ViewType != ViewerType.First)
            {
                BasicController ctrl = BasicController.Get(PhotonNetwork.player.ID);
                if (ctrl == null || !(ctrl is FightController))
                    return;
                _camera = (ctrl as FightController).look.scenecamera;
            }

            for (int i = lst.Count, count = 0; count < i; count++)
            {
                // Bars are drawn only while the round is playing and the all-hidden flag is off;
                // otherwise every bar is hidden each frame.
                if (PhotonTool.roundState == RoundState.Playing && attackFocus != -2)
                    lst[count].OnUpdate(attackFocus);
                else
                    lst[count].Hide();
            }
        }

        public void Refresh()
        {
            // A removal decrements the bound and leaves count unchanged, so the element that slid
            // into the freed slot is checked next. Null entries are kept and stepped over. For
            // example, with bars for owners 3, 7 and 9 where 7 has left, the pass removes index 1
            // and then checks 9 at index 1.
            for (int i = lst.Count, count = 0; count < i; )
            {
                if (lst[count] != null && BasicController.Get(lst[count].ownerID) == null)
                {
                    lst[count].Clear();
                    lst.RemoveAt(count);
                    --i;
                }
                else
                    ++count;
            }
        }

        /// <summary>
        /// Does nothing for a controller that has no bar.
        /// </summary>
        public void ShowHitHp(BasicController ctrl)
        {
            CombatUIHp uiHP = Get(ctrl);
            if (uiHP == null)
                return;
            uiHP.ShowHitHp();
        }

        public void Clear()
        {
            // Only the reborn camera listener is released here.
            ModeNotify.Release<Camera>(ModeEvent.G_PlayerFirstReborn, GamePlayerFirstReborn);
        }

        #endregion Init

        #region Event Notify

        /// <summary>
        /// 角色的主摄像机重生
        /// </summary>
        public void GamePlayerFirstReborn(Camera camera)
        {
            _camera = camera;
        }

        public void SetLookCam(Camera camera)
        {
            _camera = camera;
        }

        #endregion Event Notify
    }

    /// <summary>
    /// 减速
    /// </summary>
    public class SpeedWeaken
    {
        private float _min = 0;
        /// <summary>
        /// val1 is the slow factor with one stack, and val2 is subtracted for each extra stack;
        /// both are read by value.
        /// </summary>
        public float val1, val2;

        /// <summary>
        /// Each entry is the remaining seconds of one slow, and the number of live entries is the
        /// stack count.
        /// </summary>
        private List<float> lst = new List<float>();

        public int count
        {
            get { return lst.Count; }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        public float min
        {
            get { return _min; }
            set { _min = value; }
        }
        /// <summary>
        /// 返回减速值
        /// </summary>
        public float value
        {
            get
            {
                // With no stacks the factor is 1. Otherwise, for example, val1 0.8, val2 0.1 and
                // three stacks give 0.8 - 2 × 0.1 = 0.6, which is raised to _min if lower.
                if (count == 0)
                    return 1;
                else
                    return Mathf.Max(val1 - (count - 1) * val2, _min);
            }
            // Assigning to value adds a slow whose duration is the assigned number; it does not
            // set a factor.
            set
            {
                Add(value);
            }
        }

        public void Clear()
        {
            lst.Clear();
        }

        public void Add(float time)
        {
            // The oldest entry is dropped once the list holds more than 100, so it never exceeds
            // 101 entries.
            if (lst.Count > 100)
                lst.RemoveAt(0);
            lst.Add(time);
        }

        /// <summary>
        /// 计算减速效果
        /// </summary>
        public void OnUpdate()
        {
            if (lst.Count == 0)
                return;

            // Each entry loses this frame's time. Expired entries are removed in place without
            // advancing i, so the entry that moves into that slot is not skipped.
            for (int i = 0; i < lst.Count; )
            {
                lst[i] -= Time.deltaTime;

                if (lst[i] > 0)
                    i++;
                else
                    lst.RemoveAt(i);
            }
        }

        public override string ToString()
        {
            return string.Format("[SpeedWeaken count={0}, value={1}, val1={2}, val2={3}, lst={4} ]", count,
                value, val1, val2, lst.ToLog());
        }
    }

    /// <summary>
    /// 加成
    /// </summary>
    public class PlayerAddition
    {
        /// <summary>
        /// Stored as given, with no lower bound; Clear resets it to 1.
        /// </summary>
        private float _hpMaxRaid = 0;
        #region Members

        private SpeedWeaken _speedWeaken = new SpeedWeaken();
        /// <summary>
        /// _minspeedAdd is the baseline speed multiplier and _speedAdd the spell multiplier; both
        /// start at 1.
        /// </summary>
        private float _minspeedAdd = 1;

        private float _speedAdd = 1;

        #region Damage - 伤害

        private float _damageInf = 1;

        private float _damageRaidAtk = 1;
        private float _damagePro = 1;
        private float _damageInfPro = 1;
        private float _defInfPro = 1;

        #endregion Damage - 伤害

        private float _buffSpeedAdd = 1;
        private float _buffSpeedSlow = 1;
        #endregion Members

        #region Properties

        /// <summary>
        /// 默认加速
        /// </summary>
        public float defaultSpAdd
        {
            get { return _minspeedAdd; }
            // Values below 1 are raised to 1, so the baseline never slows the player.
            set { _minspeedAdd = Mathf.Max(1, value); }
        }

        /// <summary>
        /// 加速成果
        /// </summary>
        public float spellSpAdd
        {
            // The larger of the baseline and spell multipliers wins; for example, a baseline of
            // 1.2 and a spell value of 1 give 1.2.
            get { return Mathf.Max(_minspeedAdd, _speedAdd); }
            set { _speedAdd = Mathf.Max(1, value); }
        }

        /// <summary>
        /// 降速
        /// </summary>
        public SpeedWeaken speedWeaken
        {
            get { return _speedWeaken; }
        }

        /// <summary>
        /// 无限模式的伤害
        /// </summary>
        public float damageInf
        {
            get { return _damageInf; }
            // Like damagePro and DamageRaidAtk, this is clamped to at least 1.
            set { _damageInf = Mathf.Max(value, 1); }
        }

        /// <summary>
        /// 喷雾剂模式受伤害小
        /// </summary>
        public float DamageInfPro
        {
            get
            {
                // Outside the Inf and Vinf modes the stored value is ignored and 1 is returned.
                if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
                    return _damageInfPro;
                return 1;
            }
            set { _damageInfPro = value; }
        }

        /// <summary>
        /// 喷雾剂模式攻击小
        /// </summary>
        public float DefInfPro
        {
            get
            {
                // Same mode gate as DamageInfPro.
                if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
                    return _defInfPro;
                return 1;
            }
            set
            {
                _defInfPro = value;
            }
        }

        /// <summary>
        /// 人质模式的怪物护盾
        /// </summary>
        public float damagePro
        {
            get { return _damagePro; }
            set { _damagePro = Mathf.Max(value, 1); }
        }

        /// <summary>
        /// 协防模式中boss的攻击吸收
        /// </summary>
        public float DamageRaidAtk
        {
            get { return _damageRaidAtk; }
            set
            {
                _damageRaidAtk = Mathf.Max(value, 1);
            }
        }

        /// <summary>
        /// 协防模式-血量上限
        /// </summary>
        public float HpMaxRaid
        {
            get { return _hpMaxRaid; }
            set { _hpMaxRaid = value; }
        }
        #endregion Properties

        #region Events

        public void Clear()
        {
            // Resets the spell speed, infinite-mode damage, slow stacks and raid values. The
            // baseline speed, damagePro and the two Inf multipliers keep their values.
            _speedAdd = 1;
            damageInf = 1;
            _speedWeaken.Clear();
            HpMaxRaid = 1;
            DamageRaidAtk = 1;
        }

        #endregion Events

        public override string ToString()
        {
            return string.Format("[PlayerAddition damagePro={0} "
                + ", speedAdd={1}"
                + ", damageInf={2}]", damagePro, spellSpAdd, damageInf);
        }
    }

    /// <summary>
    /// 出生点
    /// </summary>
    public class PlayerPoint
    {
        /// <summary>
        /// Spawn points for each team.
        /// </summary>
        public List<Point> teama = new List<Point>();
        public List<Point> teamb = new List<Point>();

        public class Point
        {
            public Vector3 point;
            public Quaternion rotation;
            public Transform transform;

            public Point(Transform vTran)
            {
                // A null transform leaves point, rotation and transform at their default values.
                // Otherwise the position and rotation are copied once at construction and do not
                // follow the transform if it moves later.
                if (vTran != null)
                {
                    transform = vTran;
                    point = vTran.position;
                    rotation = vTran.rotation;
                }
            }

            public Point()
            {
                point = Vector3.zero;
                rotation = Quaternion.identity;
            }
        }
    }
}
