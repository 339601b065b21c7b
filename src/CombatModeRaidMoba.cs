/*
 * Raid variant that records the MOBA mode type after base raid init, plays a looping chapter
 * background track, and preloads one monster audio bank. After every reborn it gives the local
 * player's camera per-layer cull distances.
 */
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Game;
using Combat.Other;
using Fighting;
using UnityEngine;
using Combat;

public class CombatModeRaidMoba : CombatModeRaid
{
    public CombatModeRaidMoba()
    {
    }

    public override void PlayBGM()
    {
        SimpleAudioManager.Play2DSound("multi_pve_chapter2_background_1", SystemSetStaticData.PlayerSetMusic, "bgm", true);
    }

    /// <summary>
    /// 播放模式
    /// </summary>
    public override void Init()
    {
        base.Init();
        // Runs after base.Init, so this is the value left in lastRoomData.
        PhotonTool.lastRoomData.ModeType = FightModeType.RaidMOBA;
    }

    protected override void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect, PlayerPoint.Point point, bool reborn = true)
    {
        base.OnPlayerRebornByOwnerID(ownerID, team, autoSelect, point, reborn);
        // Unity takes one cull distance per layer (32 entries), and zero keeps the far clip plane.
        // So only layer 18 is culled at 60 and layer 0 at 40.
        float[] cDistances = new float[32];
        cDistances[18] = 60f;
        cDistances[0] = 40;
        ((FightController)CombatTool.first).look.scenecamera.layerCullDistances = cDistances;
    }

    protected override void LoadAudioAssets()
    {
        AssetCache.Inst.LoadAsset(AssetType.AUDIO, "mpve_c2_mons");
    }
}
