/*
 * Three-step raid mode that switches between a normal step and a boss step using messages from the
 * network. Each step has its own scene spawn and respawn point sets, and the step also picks the
 * camera cull distances. During the normal step a per-frame countdown broadcasts whole seconds
 * left until the boss. Entering the boss step can play a cutscene that mutes sound and freezes the
 * player. When the cutscene ends, sound comes back and a live player is moved to a boss spawn
 * point. Level-up messages scale the local player's raid attack and HP multipliers.
 */
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Game;
using Combat.Other;
using Fighting;
using UnityEngine;
using Combat;

public class CombatModeRaidTri3 : CombatModeRaid
{
    #region Common
    /// <summary>
    /// Last instance to run Init; set there so other code can reach the current mode.
    /// </summary>
    public static CombatModeRaidTri3 Inst;

    /// <summary>
    /// Current raid step; it picks the point set in GetPlayerCreatePoint and is replaced on each
    /// step change.
    /// </summary>
    public ERaidTri3Step step;

    private PlayerPoint _pointsStepNormal;
    private PlayerPoint _pointsStepBoss;

    private PlayerPoint _pointsRebornStepNormal;
    private PlayerPoint _pointsRebornStepBoss;

    /// <summary>
    /// Raised on every initial spawn and after the cutscene, so successive spawns move through the
    /// spawn points.
    /// </summary>
    private int mRebornPointIndex;

    /// <summary>
    /// Seconds until the boss, taken from the step-change message and counted down in OnUpdate.
    /// </summary>
    private float timeLeftForBossOut;

    /// <summary>
    /// Set only when a Normal step arrives; until then no countdown broadcasts are sent.
    /// </summary>
    private bool gUpdateTimeLeftForBoss;

    #endregion
    public CombatModeRaidTri3()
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
        // Inst is assigned after base.Init, so anything base.Init triggers still sees the previous
        // value.
        Inst = this;        
        step = ERaidTri3Step.Normal;

    }

    protected override void InitMode()
    {
        PhotonTool.lastRoomData.ModeType = FightModeType.RaidTri3;
        EventNotify.Broadcastmsg(145, FightModeType.RaidTri3);
    }

    protected override void LoadAudioAssets()
    {
        AssetCache.Inst.LoadAsset(AssetType.AUDIO, "mpve_c2_mons");
    }

    internal override void OnUpdate()
    {
        base.OnUpdate();
        if (gUpdateTimeLeftForBoss)
        {
            // Comparing truncated seconds before and after the tick sends one broadcast per
            // whole-second crossing. From 10.2 to 9.9, t1=10 and t2=9, so 9 is sent; below zero
            // the sent value is clamped to 0.
            int t1 = (int)timeLeftForBossOut;
            timeLeftForBossOut -= Time.deltaTime;
            int t2 = (int)timeLeftForBossOut;
            if (t1-t2 == 1)
            {
                EventNotify.Broadcastmsg(147, Mathf.Max((int)timeLeftForBossOut, 0));
            }
        }
    }

    /// <summary>
    /// Fills four point sets from the children of four named scene objects. A missing object leaves
    /// its set empty rather than failing.
    /// </summary>
    protected override void InitPlayerRebornPoint()
    {
        _pointsStepNormal = new PlayerPoint();
        GameObject go = GameObject.Find("SpawnPoints_1");
        if (go != null)
        {
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Transform t = go.transform.GetChild(i);
                _pointsStepNormal.teama.Add(new PlayerPoint.Point(t));
            }
        }

        _pointsStepBoss = new PlayerPoint();
        go = GameObject.Find("SpawnPoints_2");
        if (go != null)
        {
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Transform t = go.transform.GetChild(i);
                _pointsStepBoss.teama.Add(new PlayerPoint.Point(t));
            }
        }

        _pointsRebornStepNormal = new PlayerPoint();
        go = GameObject.Find("RebornPoints_1");
        if (go != null)
        {
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Transform t = go.transform.GetChild(i);
                _pointsRebornStepNormal.teama.Add(new PlayerPoint.Point(t));
            }
        }

        _pointsRebornStepBoss = new PlayerPoint();
        go = GameObject.Find("RebornPoints_2");
        if (go != null)
        {
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Transform t = go.transform.GetChild(i);
                _pointsRebornStepBoss.teama.Add(new PlayerPoint.Point(t));
            }
        }
    }

    protected override void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect, PlayerPoint.Point point, bool reborn = true)
    {
        base.OnPlayerRebornByOwnerID(ownerID, team, autoSelect, point, reborn);
        float[] cDistances = new float[32];
        cDistances[17] = 30f;
        cDistances[18] = 60;
        cDistances[0] = 30;
        cDistances[8] = 50f;
        cDistances[16] = 10;
        ((FightController)CombatTool.first).look.scenecamera.layerCullDistances = cDistances;
    }

    public PlayerPoint.Point GetBornPoint(int ownerID, ERaidTri3Step step)
    {
        PlayerPoint roll = null;
        if (step == ERaidTri3Step.Normal)
        {
            roll = _pointsStepNormal;
        }
        else if (step == ERaidTri3Step.Boss)
        {
            roll = _pointsStepBoss;
        }

        // Indexes by the absolute owner id modulo the point count. With ownerID -1 and 4 points,
        // it picks point 1. An empty set makes the modulo divide by zero, so the step's spawn
        // object needs children.
        int n = Mathf.Abs(ownerID) % roll.teama.Count;
        return roll.teama[n];
    }

    protected override BasicController InstantiateFirstPlayer(int ownerID, FightTeam team, PlayerPoint.Point point)
    {
        return base.InstantiateFirstPlayer(ownerID, team, point);
    }

    /// <summary>
    /// Only the raid level-up code is handled; every other code is ignored here.
    /// </summary>
    protected override void EventOtherHandler(PhotonNetR code, object[] data)
    {
        switch (code)
        {
            case (PhotonNetR.RaidPlayerLevelUp):
                NetReceivePlayerLevelUp(data);
                break;
        }
    }

    private void NetReceivePlayerLevelUp(object[] data)
    {
        int ownerID = (int)data[0];
        int levelRaid = (int)data[1];
        int hp5PerAdd = (int)data[2];
        int atk5PerAdd = (int)data[3];

        // Level-ups for the local player change its stats. For any other player, a summon effect
        // is shown on their model.
        if (ownerID == PhotonNetwork.player.ID)
        {
            FightPlayerData player = Fighting.FightPlayerDataManager.Inst.GetPlayer(ownerID);
            if (player != null)
            {
                player.raidBuffLevel = levelRaid;
                // The percentages become multipliers, so an attack add of 15 gives 1.15.
                CombatTool.firstAddition.DamageRaidAtk = 1f + atk5PerAdd * 0.01f;
                CombatTool.firstAddition.HpMaxRaid = 1f + hp5PerAdd * 0.01f;
            }

            EventNotify.Broadcastmsg(144, levelRaid, atk5PerAdd);
        }
        else
        {
            BasicController player = BasicController.Get(ownerID);
            if (player != null)
            {
                EffectManagerForBattle._Instane.AddEffToGobjDelay("alienmonster_summons_tx", player.gameObject, Vector3.zero, Vector3.zero, true, 0);
            }
        }
    }

    public override PlayerPoint.Point GetPlayerCreatePoint(PlayerPoint.Point pointOri)
    {
        PlayerPoint.Point point = null;
        // An initial spawn offsets the owner id by the rising index so repeated spawns cycle
        // through the step's spawn points. A respawn instead picks a random point from the step's
        // reborn set.
        if (GetIsBorn())
        {
            mRebornPointIndex++;
            if (CombatManager.Inst != null)
            {
                point = GetBornPoint(ownerID + mRebornPointIndex, step);
            }
        }
        else
        {
            if (step == ERaidTri3Step.Normal)
            {
                int indexB = UnityEngine.Random.Range(0, _pointsRebornStepNormal.teama.Count - 1);
                point = _pointsRebornStepNormal.teama[indexB];
            }
            else if (step == ERaidTri3Step.Boss)
            {
                int indexB = UnityEngine.Random.Range(0, _pointsRebornStepBoss.teama.Count - 1);
                point = _pointsRebornStepBoss.teama[indexB];
            }
        }

        return point;
    }

    protected override void OnStepChange(object[] data)
    {
        base.OnStepChange(data);
        // Message layout: step as an int, then a byte flag that asks for the cutscene, then
        // seconds until the boss.
        ERaidTri3Step step = (ERaidTri3Step)(int)data[0];
        byte bm = (byte)data[1];
        int time = (int)data[2];

        this.step = step;
        timeLeftForBossOut = time;

        if (step == ERaidTri3Step.Boss)
        {
            // With the flag set, the cutscene plays and the player is hidden and frozen until
            // OnCGEnd. Without it, only the second wall is shown.
            if (bm > 0)
            {
                StartCG();

                PhotonTool.pvp.SetRootVisible(false);
                ctrl.moveMgr.pause = true;
                ctrl.lookMgr.pause = true;
            }
            else
            {
                var wall2 = GTool.GetGameObjectInChildByPathSimple(GameObject.Find("CG"), "ARK_Wall2");
                if (wall2 != null)
                {
                    wall2.SetActive(true);
                }
            }
        }
        else if (step == ERaidTri3Step.Normal)
        {
            gUpdateTimeLeftForBoss = true;
        }
    }

    /// <summary>
    /// Holds the sound volume from before the cutscene so OnCGEnd can put it back.
    /// </summary>
    private float playerSetSoundCache;

    private void StartCG()
    {
        var go = GTool.GetGameObjectInChildByPathSimple(GameObject.Find("CG"), "ARK_Wall");
        if (go != null)
        {
            go.SetActive(true);
            this.playerSetSoundCache = SystemSetStaticData.PlayerSetSound;
            // Sound is muted and the music fades to 0 over 0.3 while the cutscene plays.
            SystemSetStaticData.PlayerSetSound = 0;
            SimpleAudioManager.TweenSoundVol("bgm", 0, 0.3f);
            var cGCtl = go.GetComponent<CGCtl>();
            if (cGCtl != null)
            {
                cGCtl.onEnd = OnCGEnd;
            }
        }
    }

    /// <summary>
    /// Undoes StartCG: music fades back to the music setting and the saved sound volume is
    /// restored.
    /// </summary>
    private void OnCGEnd(CGCtl obj)
    {
        SimpleAudioManager.TweenSoundVol("bgm", SystemSetStaticData.PlayerSetMusic, 0.3f);
        SystemSetStaticData.PlayerSetSound = this.playerSetSoundCache;

        PhotonTool.pvp.SetRootVisible(true);
        FightController fc = (FightController)CombatTool.first;
        // A dead player is left where they are and stays frozen. A live one is placed on the next
        // boss spawn point, unfrozen, and has its recoil rotation cleared.
        if (!fc.player.isDead)
        {
            mRebornPointIndex++;
            var pt = GetBornPoint(ownerID + mRebornPointIndex, ERaidTri3Step.Boss);
            CombatTool.first.self.position = pt.point;
            CombatTool.first.self.rotation = pt.rotation;
            ctrl.moveMgr.pause = false;
            ctrl.lookMgr.pause = false;
            ctrl.recoil.rotate.Clear();
        }


        // When gCaveCount is positive, a localized cave tip is broadcast after the cutscene.
        if (gCaveCount > 0)
        {
            string content = LanguageManager.GetText("RAID_CAVE_LEFT_TIP");
            EventNotify.Broadcastmsg(148, content);
        }
    }
}
