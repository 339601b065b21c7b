using Combat;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using Combat.Enum;
using Fighting;
using System;
using System.Collections.Generic;
using UIAdaption;
using UnityEngine;

/// <summary>
/// 十字准星基类
/// </summary>
public abstract class Crosshair : MonoDebug {
    //用于控制绘制动作的时间
    private float m_flAccuracyTime = 0.2f;
    private int basewidth = 3;
    private bool isActiveCrosshair = false;
    public static CrosshairColorType colorType = CrosshairColorType.White;
    private static CrossType lastCrossType;

    protected CrosshairStyle style;

    /// <summary>
    /// One cached instance per CrossType, shared across the scene; OnDestroy empties it so a new
    /// scene reloads the instances.
    /// </summary>
    private static Dictionary<CrossType, Crosshair> dic = new Dictionary<CrossType, Crosshair>();

    private void OnDestroy() {
        dic.Clear();
        colorType = CrosshairColorType.White;
    }

    /// <summary>
    /// 初始化样式
    /// </summary>
    /// <param name="style"></param>
    public abstract void Init(string style);

    public abstract void SetCrosshair(CrosshairColorType vType, float vDistance);

    /// <summary>
    /// 绘制准星
    /// </summary>
    /// <param name="accuracy"></param>
    /// <param name="defaultSpread"></param>
    public virtual void DrawCrosshair(CrosshairColorType type, float accuracy, int basewidth = 3) {
        // Gap in pixels. With basewidth 3 and accuracy 0.25: 6 + 10 + 2 = 18.
        int offset = basewidth * 2 + (int)(40 * accuracy) + 2;
        SetCrosshair(type, offset);
    }

    protected virtual void Update() {
        // When there is no local player or the round is not playing, the crosshair follows the
        // spectated target, and only in first-person view.
        if(CombatTool.first == null || PhotonTool.roundState != RoundState.Playing) {

            if(CombatViewerManager.Instance.ViewType == ViewerType.First && CombatViewerManager.Instance.targert != null) {
                isActiveCrosshair = true;
                var target = CombatViewerManager.Instance.targert as FightController;
                Recoil recoil = target.recoil;
                var fightdata = FightPlayerDataManager.Inst.GetPlayer(CombatViewerManager.Instance.targert.ID);
                if(fightdata == null)
                    return;
                var idata = EquipTool.GetEquipcontainerDataByID(fightdata.wponID);
                basewidth = 3;
                if(idata != null) {
                    var edata = EquipTool.GetEquipuiDataByID(idata.uiid);
                    WponType wponType = (WponType)edata.subclass;
                    // Sniper rifles outside the tutorial scene, or an open scope, hide the
                    // crosshair because the scope overlay replaces it.
                    if((wponType == WponType.SnipeGun && !GuideManager.Inst.IsGuideScene()) || PhotonTool.pvp.uimode.uictrl.gunsight.activeSight)
                        isActiveCrosshair = false;
                }
                if(isActiveCrosshair) {
                    basewidth = (int)recoil.baseSpread;
                    // Inaccuracy recovers by 0.08 per frame, so recovery depends on frame rate; it
                    // is clamped at 0.
                    recoil.inaccuracy -= 0.08f;
                    recoil.inaccuracy = Mathf.Max(0, recoil.inaccuracy);
                    // In the spectating path this overwrites the value from baseSpread, so the
                    // spread is drawn from a fixed base of 3.
                    basewidth = 3;
                    DrawCrosshair(colorType, recoil.inaccuracy, basewidth);
                }
                else {
                    Hide(lastCrossType);
                }
            }
            else
                Hide(lastCrossType);
        }
        else {
            if(CombatTool.first != null) {
                isActiveCrosshair = true;
                var target = CombatTool.first as FightController;
                Recoil recoil = target.recoil;
                PlayerWponCache playerWponCache = CombatTool.firstCache;
                FightRunData fdata = playerWponCache.curWeaponItem;
                basewidth = 3;
                if(fdata != null) {
                    WponType wponType = (WponType)fdata.curForm.ui.subclass;
                    if((wponType == WponType.SnipeGun && !GuideManager.Inst.IsGuideScene()) || PhotonTool.pvp.uimode.uictrl.gunsight.activeSight)
                        isActiveCrosshair = false;
                }
                if(isActiveCrosshair) {
                    // For the local player the spread base comes from the weapon's baseSpread,
                    // truncated to an int.
                    basewidth = (int)recoil.baseSpread;
                    recoil.inaccuracy -= 0.08f;
                    recoil.inaccuracy = Mathf.Max(0, recoil.inaccuracy);
                    DrawCrosshair(colorType, recoil.inaccuracy, basewidth);
                }
                else {
                    Hide(lastCrossType);
                }
            }
        }
    }

    protected virtual void SetActive(bool active) { }

    public static void Hide(CrossType type) {
        if(dic.ContainsKey(type)) {
            // Hiding moves the crosshair off-screen rather than deactivating it, so Update keeps
            // running.
            dic[type].transform.localPosition = Vector3.right * 10000f;
        }
    }

    public static void Hide() {
        foreach(var kv in dic) {
            kv.Value.transform.localPosition = Vector3.right * 10000f;
        }
    }

    public static void RefreshCrosshair() {
        RefreshCrosshair(CombatTool.firstCache.curWeaponItem);
    }

    public static void RefreshCrosshair(FightRunData wpon) {
        Crosshair cross = null;
        CrossType oldtype = lastCrossType;
        GameObject root = WinFightUIManager.Inst.ctrlRoot;
        CrossType type = CrossType.Cross;
        if(wpon != null) {
            LogicType dt = (LogicType)wpon.curForm.Primary.perf.logictype;
            // Grenade guns use the missile crosshair; everything else, including no weapon, uses
            // the cross.
            if(dt == LogicType.GrenadeGun) {
                type = CrossType.Missile;
            }
        }
        cross = Load(root, type);
        if(cross != null) {
            // On a type change the new crosshair takes the old one's position, then the old one is
            // deactivated.
            if(lastCrossType != type) {
                lastCrossType = type;
                if(PhotonTool.pvp.crosshair != null) {
                    cross.transform.localPosition = PhotonTool.pvp.crosshair.transform.localPosition;
                    PhotonTool.pvp.crosshair.SetActive(false);
                }
            }
            // Weapon 1030916 keeps the current crosshair and skips re-registering.
            if(wpon == null || (wpon != null && wpon.baseID != 1030916)) {
                PhotonTool.pvp.crosshair = cross;
                ExpandTools.Reset(PhotonTool.pvp.crosshair.transform);
                PhotonTool.pvp.crosshair.SetActive(true);
                PhotonTool.pvp.crosshair.Init(GameOption.Inst.crosshairStyle);
            }
            // In any VR mode the crosshair object is turned off after setup.
            if(VRManager._Mode != EVRMode.Normal) {
                PhotonTool.pvp.crosshair.gameObject.SetActive(false);
            }
        }
    }

    public static Crosshair Load(GameObject root, CrossType type) {
        // Each crosshair prefab is instantiated once and then reused from the dictionary.
        if(dic.ContainsKey(type)) {
            return dic[type];
        }
        GameObject original = null;
        if(type == CrossType.Cross) {
            original = Resources.Load("Hud/UIFightComponent/UIFightCrosshair/CrossCrosshair", typeof(GameObject)) as GameObject;
        } else if(type == CrossType.Missile) {
            original = Resources.Load("Hud/UIFightComponent/UIFightCrosshair/CrossMissile", typeof(GameObject)) as GameObject;
        }
        if(original != null) {
            original = UnityEngine.Object.Instantiate(original) as GameObject;
        }
        original.transform.parent = root.transform;
        ExpandTools.Reset(original.transform);
        dic.Add(type, original.GetComponent<Crosshair>());
        return dic[type];
    }
}
