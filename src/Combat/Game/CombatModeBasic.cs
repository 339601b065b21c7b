/*
 * Runs the shared client side of a networked combat match. It announces the local player to the
 * server, reads the server's per-player records and game-state snapshot, tracks the round state,
 * and spawns or respawns the local player's controller with its weapon package. Init sends the
 * enter-battle message, and the server's reply arrives in OnEnterBattleParsePlayerData, which
 * fills the player data and sends ready for the local player. Reborn events registered in
 * InitModelEvent pass through the OnPlayerRebornByOwnerID overloads to InstantiateFirstPlayer and
 * then to the controller's Reborn call. Subclasses add to the per-player record and fill in
 * scoring, death effects and item parsing through the virtual members.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using static Combat.Other.PlayerPoint;
using Fighting;

namespace Combat.Game
{
    public class CombatModeBasic : CombatMode
    {
        /// <summary>
        /// Cached local-player controller, filled on first use by the ctrl getter.
        /// </summary>
        FightController mctrl;
        /// <summary>
        /// Set when the local player joins a round that is already in the Ready, WaitForPlayering
        /// or Playing state.
        /// </summary>
        protected bool _notInitWaiting;
        protected RoundState _curState;
        /// <summary>
        /// Spawn point chosen by the three-argument reborn overload; if CombatManager.Inst is null
        /// on a later call, the point from the previous call is reused.
        /// </summary>
        protected Point point;

        /// <summary>
        /// Photon ID of the local client; handlers compare event owner IDs against it so they act
        /// only for this player.
        /// </summary>
        protected int ownerID { get { return PhotonNetwork.player.ID; } }

        /// <summary>
        /// Looks up the controller of the local Photon player on first access and caches it; it
        /// returns null until such a controller exists, which is why the reborn path checks ctrl
        /// for null.
        /// </summary>
        public FightController ctrl
        {
            get
            {
                if (mctrl == null)
                {
                    BasicController c = BasicController.Get(PhotonNetwork.player);
                    if (c != null)
                    {
                        mctrl = (FightController)c;
                    }
                }

                return mctrl;
            }
        }

        protected virtual RoundState curState
        {
            get { return _curState; }
            // Each assignment also copies the state into PhotonTool.roundState so other code reads
            // the same value; writing _curState directly, as OnPlayerFirstJoinGame does, skips
            // that copy.
            set
            {
                _curState = value;
                PhotonTool.roundState = _curState;
            }
        }

        /// <summary>
        /// Clears CombatTool.firstAddition before the base initialization, and sends the
        /// enter-battle message only after the base Init has run.
        /// </summary>
        public override void Init()
        {
            CombatTool.firstAddition.Clear();
            base.Init();
            Send_EnterBattle();
        }

        /// <summary>
        /// Sets PhotonTool.round.selfTeam from the match mode: the two qualifying modes use the
        /// camp ID, and every other mode uses the troops of the playerDataList entry whose id or
        /// serverPhotonId matches ConnectMenu.mPhotonPlayerId.
        /// </summary>
        public override void InitFirstPlayerData()
        {
            base.InitFirstPlayerData();
            PlayerWponPackge.VirtualInit();
            PlayerWponPackge.InitializeWeapon();

            // troops stays "0" when no camp data is found; "1" maps to TeamA, and any other value,
            // "0" included, maps to TeamB.
            string troops = "0";
            if (GameProData.Inst().FightMatchMode == FightMatchMode.QualifyingMode)
            {
                if (ProxyQualifying.Instance.MsgQualifyingEnterFight != null)
                {
                    troops = ProxyQualifying.Instance.MsgQualifyingEnterFight.CampId.ToString();
                }

                PhotonTool.round.selfTeam = troops == "1" ? FightTeam.TeamA : FightTeam.TeamB;
            }
            else if (GameProData.Inst().FightMatchMode == FightMatchMode.TeamQualifyingMode)
            {
                QTeamRoomMemberData data = ProxyQualifyingTeam.Instance.FindRoomMemData(GameProData.Inst().player.me.playerID);
                if (data != null)
                {
                    troops = ProxyQualifyingTeam.Instance.Camp.ToString();
                }

                PhotonTool.round.selfTeam = troops == "1" ? FightTeam.TeamA : FightTeam.TeamB;
            }
            else
            {
                // Stops at the first matching entry; troops 0 gives FightTeam.None, and with no
                // match selfTeam is left unchanged here.
                foreach (PlayerData data in GameProData.Inst().playerDataList)
                {
                    if (data.id == ConnectMenu.mPhotonPlayerId || data.serverPhotonId == ConnectMenu.mPhotonPlayerId)
                    {
                        if (data.troops != 0)
                        {
                            troops = data.troops.ToString();
                            PhotonTool.round.selfTeam = troops == "1" ? FightTeam.TeamA : FightTeam.TeamB;
                        }
                        else
                        {
                            PhotonTool.round.selfTeam = FightTeam.None;
                        }

                        break;
                    }
                }
            }
            // Judge mode replaces every team chosen above with FightTeam.Empty.
            if (JudgePlayer.Inst.mode == Combat.Enum.Judge.Judge)
            {
                PhotonTool.round.selfTeam = FightTeam.Empty;
            }
        }

        /// <summary>
        /// Registers the death, reborn, weapon-package, leave-room and weapon-select handlers after
        /// the base registrations; Clear removes them through ModeNotify.CleanUpAll.
        /// </summary>
        public override void InitModelEvent()
        {
            base.InitModelEvent();
            ModeNotify.Add<PlayerDMG, PlayerDMG>(ModeEvent.PLAYER_DIE, OnPlayerDieByOwnerID);
            ModeNotify.Add<int, FightTeam, bool>(ModeEvent.PLAYER_REBORN, OnPlayerRebornByOwnerID);
            ModeNotify.Add<object[]>(ModeEvent.PLAYER_REBORN_CUSTOM, OnPlayerRebornByOwnerIDCustom);
            ModeNotify.Add(ModeEvent.REFRESH_WPON_PACKGE, OnRefreshWponPackge);
            ModeNotify.Add<int>(ModeEvent.PLAYER_LEAVEROOM, OnPlayerLeaveRoom);
            ModeNotify.Add<FightRunData>(ModeEvent.PLAYER_SELECT_WPON_COMPLETE, OnPlayerSelectWponComplete);
        }

        /// <summary>
        /// Tears down the per-match managers and the registered controllers after the base clear,
        /// so the next match starts from empty caches.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            ModeNotify.CleanUpAll();
            FightDMGMgr.Inst.Clear();
            PlayerWponManager.Inst.Clear();
            UavManager.Instance.Cleanup();
            Combat.UAV.UavFightDataManager.Inst.ClearPlayerList();
            BasicController.Cleanup();
        }

        /// <summary>
        /// Builds the ENTERBATTLE payload from the local profile in this order: team, name, stage
        /// score, level, VR flag, icon, judge mode, HP bonus, flag ID and judge type. The VR flag
        /// is 0 for Normal and 1 for any VR mode.
        /// </summary>
        public override void Send_EnterBattle()
        {
            base.Send_EnterBattle();
            int huiluScore = ProxyQualifying.Instance.GetCurStageScore();
            byte vr = VRManager._Mode == EVRMode.Normal ? (byte)0 : (byte)1;
            string new_name = GameProData.Inst().player.me.playerName;
            int levels = GameProData.Inst().player.me.level;
            int icon = GameProData.Inst().player.me.icon;
            var o = CombatAddition.SetSpecialItmeParameter();
            // The item parameter object is passed by ref so the timeliness items update the same
            // object, and only the sum upHp + upHpOnce is sent.
            CombatAddition.SetTimelinessItemParameter(ref o);
            int countryflagid = GameProData.Inst().player.me.CountryFlagId;
            byte typeflag = (byte)GameProData.Inst().player.me.ISJudge;

            PhotonEventCall.SendToServer((byte)PhotonNetS.ENTERBATTLE, new object[] { PhotonTool.round.selfTeam, new_name, huiluScore,    levels,    vr ,  icon, Combat.Data.JudgePlayer.Inst.mode,
                o.upHp + o.upHpOnce, countryflagid,/* 国旗ID */ typeflag });
        }

        /// <summary>
        /// Walks a flat array of fixed-size player records. EnterBattleInitPlayerData moves i past
        /// each record, so the loop has no increment of its own, and a null owner slot gives id -1,
        /// which skips that record. The UI close and the ready message follow when the value
        /// returned for the last record parsed is true.
        /// </summary>
        protected override void OnEnterBattleParsePlayerData(object[] data)
        {
            base.OnEnterBattleParsePlayerData(data);

            if (data == null)
            {
                return;
            }

            bool isme = false;

            for (int i = 0; i < data.Length; )
            {
                int id = data[i] != null ? (int)data[i] : -1;
                isme = EnterBattleInitPlayerData(id, data, ref i);
            }

            if (isme)
            {
                EventNotify.Broadcastmsg(UIMsg.CLOSE_MAIN);
                Send_Ready();
                EventNotify.Broadcastmsg(UIMsg.REFRESH_BATTLE_DATA);
            }
        }

        /// <summary>
        /// Unpacks a seven-field snapshot: owner ID, observer flag, round state byte, round time,
        /// team A and team B counts, and wait time. The round fields are applied only when the
        /// snapshot belongs to the local player, and FirstKill is true only while both team counts
        /// are 0.
        /// </summary>
        protected override void OnGameStateAndGameProgerss(object[] data)
        {
            base.OnGameStateAndGameProgerss(data);
            int id = (int)data[0];

            bool isobserver = (bool)data[1];
            byte round = (byte)data[2];
            int roundTime = (int)data[3];
            int aTeam = (int)data[4];
            int bTeam = (int)data[5];
            int wait = (int)data[6];

            if (id == PhotonNetwork.player.ID)
            {
                PhotonTool.roundState = (RoundState)round;
                PhotonTool.round.aTeamNum = aTeam;
                PhotonTool.round.bTeamNum = bTeam;
                PhotonTool.round.roundTime = roundTime;
                PhotonTool.round.waitTime = wait;
                PhotonTool.round.FirstKill = aTeam == 0 && bTeam == 0;
            }

            // In this class both calls return at once unless id is the local player, so for other
            // players only the two UI refreshes take effect.
            OnPlayerFirstJoinGame(id, isobserver, ref data);
            OnPlayerRebornByOwnerID(id, PhotonTool.round.selfTeam, true);
            EventNotify.Broadcastmsg(UIMsg.REFRESH_BATTLE_DATA);
            EventNotify.Broadcastmsg(UIMsg.REFRESH_TIME_LIMIT);
        }

        protected override void RoundStart(object[] data)
        {
            // Goes through curState so PhotonTool.roundState is updated as well; data[0] is the
            // round time that OnPlayerFirstJoinGame later multiplies by 1000 for the timer.
            curState = RoundState.Playing;
            PhotonTool.round.roundTime = (int)data[0];
        }

        protected override void RoundEnd(object[] data)
        {
            curState = RoundState.RoundEnd;
        }

        protected override void GameOver(object[] data)
        {
            curState = RoundState.TotalEnded;
        }

        /// <summary>
        /// Scoring runs before the death effect; both are empty hooks in this class for subclasses
        /// to fill.
        /// </summary>
        protected virtual void OnPlayerDieByOwnerID(PlayerDMG hurter, PlayerDMG killer)
        {
            CalculatePlayerSocre(hurter, killer);
            playDieEff(hurter, killer);
        }

        /// <summary>
        /// Finds the cached player's rebornIndex, asks CombatManager for the spawn point of that
        /// index and team, then hands off to the five-argument overload as a full respawn.
        /// </summary>
        protected virtual void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect)
        {
            if (this.ownerID != ownerID) return;

            FightPlayerData p = CombatTool.playerCache.GetPlayer(ownerID);
            int index = p.rebornIndex;
            if (CombatManager.Inst != null)
            {
                point = CombatManager.Inst.GetPoint(index, team);
            }

            OnPlayerRebornByOwnerID(ownerID, team, autoSelect, point);
        }

        protected virtual void OnPlayerRebornByOwnerIDCustom(object[] custom)
        {
            // Expects custom as [ownerID, team sent as a byte, autoSelect, Point].
            OnPlayerRebornByOwnerID((int)custom[0], (FightTeam)(byte)custom[1], (bool)custom[2], (Point)custom[3]);
        }

        /// <summary>
        /// Spawns or reuses the local controller at point, resets the cached player data, builds
        /// and applies the reborn RPC, and then scales health. With reborn true the rate is 1, so
        /// health stays at the value set by the reset. With reborn false (a package change) the
        /// earlier share is kept: 50 of 100 gives 0.5, so a curHp of 120 after the reset becomes
        /// 60.
        /// </summary>
        protected virtual void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect, Point point, bool reborn = true)
        {
            if (this.ownerID != ownerID) return;

            // The weapon cache is read before spawning; autoSelect uses it later to re-equip the
            // current weapon.
            PlayerWponCache cache = PlayerWponManager.Inst.Get(ownerID);
            InstantiateFirstPlayer(ownerID, team, point);

            if (ctrl != null)
            {
                List<int> packgeids = PlayerWponPackge.GetWponPackgeByIndex();
                List<int> customids = GetWponPackgeByCustom();
                object[] custom = null;
                FightPlayerData p = CombatTool.playerCache.GetPlayer(ownerID);
                // Multiplying by 1f forces float division; integer division would turn any partial
                // health into a rate of 0.
                float hpRate = (reborn ? 1f : p.curHp * 1f / p.maxHp);
                // Armor and defense are saved before p.Reborn resets the player, so a package
                // change can put them back.
                int oldAr = p.maxArmor;
                int head = p.headDef;
                int body = p.bodyDef;
                int boom = p.boomDef;
                p.Reborn();
                OnPlayerItemParse(ref packgeids);
                if (!reborn)
                {
                    // Restores the saved defenses and armor and recomputes AC only for a package
                    // change; a real respawn keeps the values Reborn produced.
                    p.SetDef(new int[] { head, body, boom });
                    p.maxArmor = oldAr;
                    CombatTool.CalculateAC(p);
                }
                custom = CombatTool.RPC_Reborn(ownerID, ctrl.skin.curID, ctrl, reborn ? Enum.RebornState.PLAYER_REBORN : Enum.RebornState.CHANGE_WPONPACKGE);
                p.curHp = (int)(p.curHp * hpRate);
                // Slot 4 of the RPC array is overwritten with the scaled health before the array
                // is passed to the current weapon's Reborn.
                custom[4] = p.curHp;
                ctrl.current.Reborn(ctrl.skin.curID, custom, customids == null ? null : customids.ToArray());
                // Equips the weapon cached as current in PlayerWponManager, in Form1.
                if (autoSelect)
                {
                    ctrl.current.SelectWpon(cache.curWponSID, EquipformType.Form1);
                }
            }

            EventNotify.Broadcastmsg(UIMsg.PLAY_SPAWN_CURSOR_EFFECT);
            EventNotify.Broadcastmsg(UIMsg.REFRESH_BATTLE_DATA);
        }

        /// <summary>
        /// Returns null without spawning in any judge mode. Otherwise it reuses the existing
        /// controller for ownerID or network-instantiates the prefab for the current VR mode; VR
        /// modes use GameConstData.VR_FOV and Normal uses 60. The controller is then placed 0.34
        /// above the spawn point with its rotation, and CAMERA_READY is broadcast with the scene
        /// camera.
        /// </summary>
        protected virtual BasicController InstantiateFirstPlayer(int ownerID, FightTeam team, Point point)
        {
            if (JudgePlayer.Inst.mode != Combat.Enum.Judge.None)
            {
                return null;
            }

            BasicController bc = BasicController.Get(ownerID);

            GameObject clone = null;
            int myFov = 60;
            if (VRManager._Mode == EVRMode.VRCardboard)
            {
                if (bc == null)
                {
                    clone = PhotonNetwork.Instantiate("FPSNetCardboard", point.point, point.rotation, 0);
                }

                myFov = GameConstData.VR_FOV;
            }
            else if (VRManager._Mode == EVRMode.VRGear)
            {
                if (bc == null)
                {
                    clone = PhotonNetwork.Instantiate("VR/FPSRoleGear", point.point, point.rotation, 0);
                }
                myFov = GameConstData.VR_FOV;
            }
            else if (VRManager._Mode == EVRMode.NibiruVR)
            {
                if (bc == null)
                {
                    clone = PhotonNetwork.Instantiate("VR/FPSRoleNibiru", point.point, point.rotation, 0);
                }
                myFov = GameConstData.VR_FOV;
            }
            else
            {
                if (VRManager._Mode == EVRMode.Normal)
                {
                    if (bc == null)
                    {
                        clone = PhotonNetwork.Instantiate("FPSNet", point.point, point.rotation, 0);
                    }
                }
            }

            if (clone != null)
            {
                bc = clone.GetComponent<BasicController>();
            }
            LookParameter look = bc.notify.broadcastFun<LookParameter>(CombatMsg.GET_LOOK);
            look.scenecamera.fieldOfView = myFov;
            // Position and rotation are set for a reused controller too, which is how a respawn
            // moves the existing body.
            bc.transform.position = point.point + new Vector3(0, 0.34f, 0);
            bc.transform.rotation = point.rotation;
            ModeNotify.Broadcastmsg<Camera>(ModeEvent.CAMERA_READY, look.scenecamera);

            return bc;
        }

        /// <summary>
        /// Reads one 15-slot record starting at index and moves index past it before anything else,
        /// so a record with owner -1 is still skipped correctly. Slot order: 0 owner, 1 team, 2
        /// name, 3 player ID, 4 kills, 5 deaths, 6 score, 7 HP, 8 rank, 9 VR flag, 10 icon, 11
        /// headshots, 12 judge mode, 13 flag, 14 GM. A null slot gives 0, an empty name, or -1 for
        /// the player ID. Overrides that append fields call base first and then advance index
        /// further.
        /// </summary>
        protected virtual bool EnterBattleInitPlayerData(int ownerID, object[] data, ref int index)
        {
            int i = index; index += 15;
            if (ownerID == -1)
            {
                return false;
            }

            FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(ownerID);
            player.ownerID = ownerID;
            player.team = (FightTeam)(byte)(data[i + 1] != null ? (int)data[i + 1] : 0);
            player.playerName = data[i + 2] != null ? data[i + 2].ToString() : string.Empty;
            player.playerID = data[i + 3] == null ? -1 : (int)data[i + 3];
            player.killNum = data[i + 4] != null ? (int)data[i + 4] : 0;
            player.deaths = data[i + 5] != null ? (int)data[i + 5] : 0;
            player.score = data[i + 6] != null ? (int)data[i + 6] : 0;
            player.curHp = data[i + 7] != null ? (int)data[i + 7] : 0;
            player.rank = data[i + 8] != null ? (int)data[i + 8] : 0;
            // Any nonzero VR byte is stored as VRCardboard, so the exact VR mode of other players
            // is not kept.
            player.vrmode = (data[i + 9] != null ? (byte)data[i + 9] : (byte)0) > 0 ? EVRMode.VRCardboard : EVRMode.Normal;
            player.icon = data[i + 10] != null ? (int)data[i + 10] : 0;
            player.HeadShot = data[i + 11] != null ? (int)data[i + 11] : 0;
            int judgemode = data[i + 12] != null ? (int)data[i + 12] : 0;
            player.countryflag = data[i + 13] != null ? (int)data[i + 13] : 0;
            player.IsGM = data[i + 14] != null ? (byte)data[i + 14] : (byte)0;
            player.judgeMode = (Combat.Enum.Judge)(byte)judgemode;
            FightPlayerDataManager.Inst.AddPlayerData(player);
            
            // For the local player the team sent by the server replaces selfTeam and map loading
            // is requested; the true result makes the caller send ready.
            if (ownerID == PhotonNetwork.player.ID)
            {
                PhotonTool.round.selfTeam = player.team;
                EventNotify.Broadcastmsg(UIMsg.BATTLE_NEED_LOAD_MAP);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Takes the server's round state straight into _curState, requests the RPC cache, and for
        /// a Playing round starts the timer with the round time in milliseconds, so 90 becomes
        /// 90000.
        /// </summary>
        protected virtual void OnPlayerFirstJoinGame(int ownerID, bool isObserver, ref object[] data)
        {
            if (ownerID != this.ownerID)
            {
                return;
            }

            _curState = PhotonTool.roundState;

            Send_GetRpcCache();
            if (_curState == RoundState.Playing || _curState == RoundState.WaitForPlayering || _curState == RoundState.Ready)
            {
                _notInitWaiting = true;
                if (_curState == RoundState.Playing)
                {
                    RoundTimerStart(PhotonTool.round.roundTime * 1000);
                }
            }
            EventNotify.Broadcastmsg(UIMsg.REFRESH_TIME_LIMIT);
        }

        protected virtual void CalculatePlayerSocre(PlayerDMG hurter, PlayerDMG killer)
        {
        }

        protected virtual void playDieEff(PlayerDMG hurter, PlayerDMG killer)
        {
        }

        protected virtual void OnPlayerSelectWponComplete(FightRunData wpon)
        {

        }

        /// <summary>
        /// Defaults to the index-based package; an override can return another list, which the
        /// reborn path passes to the weapon Reborn as custom IDs.
        /// </summary>
        protected virtual List<int> GetWponPackgeByCustom()
        {
            return PlayerWponPackge.GetWponPackgeByIndex();
        }

        /// <summary>
        /// Reapplies the local player's package in place: it re-enables the physics colliders and
        /// respawns at the current position with reborn false, so the health share, armor and
        /// defense are kept.
        /// </summary>
        protected virtual void OnRefreshWponPackge()
        {
            if (CombatTool.first != null)
            {
                CombatTool.first.notify.broadcast<bool, bool>(CombatMsg.PHYSIC_COLLIDER, true, true);
                OnPlayerRebornByOwnerID(CombatTool.first.ID, PhotonTool.round.selfTeam, true, new Point(CombatTool.first.self), false);
            }
        }

        /// <summary>
        /// Runs before the reborn RPC is built, so the special-item parameters are already applied
        /// to the package list it reads.
        /// </summary>
        protected virtual void OnPlayerItemParse(ref List<int> packge)
        {
            CombatAddition.SetSpecialItmeParameterToPlayer(ref packge);
        }
    }

    public class CombatModeBasic_S
    {
        protected TimerSystem.Timer _dieWait = new TimerSystem.Timer();
    }
}
