/*
 * Handles a combat mode on the client by reacting to server events received through Photon.
 * OnEventCall dispatches each event code: online bots, HP and property refreshes, buffs and assist
 * data are handled here, and other codes are forwarded on ModeNotify. Round flow runs through
 * WaitForRoundStart, RoundStart, RoundEnd and GameOver, which start or reset the wait, round and
 * death timers and pause or resume the local controller. When the local player dies during a
 * round, the 4-second zs timer ends in DieWaitFinish, which respawns them, and zr decides whether
 * god time is granted again. Kills update per-player scores and the team counters kept on
 * PhotonTool.round.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ExitGames.Client.Photon;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using Combat.Other;
using Combat.Enum;
using Broadcast;
using Fighting;
using UI;
using Combat.UAV;

namespace Combat.Game
{
    /// <summary>
    /// 竞技模式战斗逻辑处理
    /// </summary>
    public class CombatModeAth : CombatModeBasic
    {
        /// <summary>
        /// zr is false until the first RoundStart, which grants god time only while it is false and
        /// then sets it true. Each local respawn resets it to whether the round is Playing, and
        /// OnPlayerRebornOtherOption grants god time only when it is true.
        /// </summary>
        protected bool zr = false;
        /// <summary>
        /// Holds the active UAV buffs, keyed by the id the server issues for each buff.
        /// ReceiveBufferState adds and removes entries, and OnUpdate ticks it every frame.
        /// </summary>
        protected UavBuffManager buffManager = new UavBuffManager();
        /// <summary>
        /// zs is the local player's death-wait timer. OnPlayerDieByOwnerID sets it to 4000 ms with
        /// DieWaitInterval and DieWaitFinish as callbacks, and RoundEnd and Clear pass it to
        /// ResetTimer.
        /// </summary>
        protected TimerSystem.Timer zs = new TimerSystem.Timer();

        /// <summary>
        /// Read-only access to buffManager, used by ReceiveBufferState to add, find and remove
        /// buffs.
        /// </summary>
        public UavBuffManager BuffManager
        {
            get {
                return buffManager;
            }
        }

        /// <summary>
        /// After the base setup, initializes the buff manager, loads the waiting-tip text and
        /// records this mode type on the last room data.
        /// </summary>
        public override void Init()
        {
            base.Init();
            this.BuffManager.Init();
            _waitTimerContent = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI4);
            PhotonTool.lastRoomData.ModeType = FightModeType.Ath;
        }

        public override void InitModelEvent()
        {
            base.InitModelEvent();
            // Paired with the Release in Clear, which must name the same handler for the
            // registration to be removed.
            ModeNotify.Add(ModeEvent.FirstPlayerGodTimeFinish, OnFirstPlayerGodTimeFinish);
        }

        public override void Clear()
        {
            base.Clear();
            // Resets the death-wait timer and unregisters the god-time handler added in
            // InitModelEvent.
            ResetTimer(zs);
            ModeNotify.Release(ModeEvent.FirstPlayerGodTimeFinish, OnFirstPlayerGodTimeFinish);
        }

        /// <summary>
        /// Does not call the base implementation. It only applies the equipment attribute addition
        /// for the chosen weapon's current form id.
        /// </summary>
        protected override void OnPlayerSelectWponComplete(FightRunData wpon)
        {
            CombatAddition.EquipAttrAdd(wpon.curForm.form.id);
        }
        
        //处理下服务器发来的事件
        protected override void OnEventCall(PhotonNetR code, object[] data)
        {
            // The base class sees every event first. The codes below are then either processed
            // here or forwarded as ModeNotify messages with the raw data array, and any other code
            // is ignored.
            base.OnEventCall(code, data);
            switch (code)
            {
                case PhotonNetR.SyncNPC:
                    ReceiveBotPlayer(data);
                    break;
                case PhotonNetR.BotAttack:
                    ReceiveBotAttack(data);
                    break;
                case PhotonNetR.DoDamage_Receive:
                    ModeNotify.Broadcastmsg(ModeEvent.HandleCSHit, data);
                    break;
                case PhotonNetR.DoDamage_DestroyableBuilding:
                    ModeNotify.Broadcastmsg(ModeEvent.HandleCSDamageBuilding, data);
                    break;
                case PhotonNetR.AI_DropGun:
                    ModeNotify.Broadcastmsg(ModeEvent.HandleAI_DropGun, data);
                    break;
                //同步玩家助攻
                case PhotonNetR.SyncPlayerAssist:
                    SyncPlayerAssist(data);
                    break;
                case PhotonNetR.ReceiveBuff:
                    ReceiveBufferState(ref data);
                    break;
                case PhotonNetR.OnUpdateHp:
                    OnRefreshHp(data);
                    break;
                case PhotonNetR.ReceiveProperty:
                    RefreshProperty(data);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Applies server HP updates packed in groups of three: source id, target id and new HP. If
        /// the target's stored HP is above the new value, the change is treated as a hit, and a
        /// fire-back array carrying the new HP is sent to the target's controller. The local
        /// first-person controller receives it when the target is the local Photon player.
        /// Otherwise a timed effect is attached to the target and the player cache takes the new
        /// HP. Example: stored 80 and new 60 takes the hit path, while new 90 takes the other.
        /// </summary>
        public void OnRefreshHp(object[] data)
        {
            // check becomes true once any group targets the local owner, so the HP-state refresh
            // after the loop is broadcast at most once per call.
            bool check = false;
            for (int i = 0; i < data.Length; i += 3)
            {
                int harp = 0;
                int heal = (int)data[i];
                int purpose = (int)data[i + 1];
                BasicController bcHeal = BasicController.Get(purpose);
                FightPlayerData fpd = FightPlayerDataManager.Inst.GetPlayer(purpose);
                if (!check)
                {
                    check = purpose == ownerID;
                }
                if ((i + 1) < data.Length)
                {
                    harp = (int)data[i + 2];
                }
                BasicController bcHarp = BasicController.Get(heal);
                // type is 1 when the source controller has a UAV, and it travels in the tenth slot
                // of the fire-back array.
                int type = 0;
                bool isBoss = bcHeal is RaidMonController;
                if (bcHarp != null && bcHarp.uav != null)
                {
                    type = 1;
                }
                if (fpd.curHp > harp)
                {
                    object[] data1 = new object[] { harp, 0, 0, 0, false, 0, heal, purpose, 0, (byte)type, (byte)0 };

                    if (bcHeal.ID == PhotonNetwork.player.ID)
                    {
                        CombatTool.first.notify.broadcast((ushort)ENotifyEvent.OnHandlerFireBack, data1);
                    }
                    else
                    {
                        bcHeal.notify.broadcast((ushort)ENotifyEvent.OnHandlerFireBack, data1);
                    }
                }
                else
                {
                    //播放治疗特效
                    GameObject effect = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "eff_m4a1ss2_25_skill_t", bcHeal.self.position, Quaternion.identity);
                    effect.transform.parent = bcHeal.self;
                    effect.GetComponent<EffLifeTimer>()
                        .StartLife(5, true);

                    CombatTool.playerCache.UpdateHp(purpose, harp);
                }
                // Raid monster targets also get the new HP set on their controller, on either
                // path.
                if (isBoss)
                {
                    ((RaidMonController)bcHeal).SetHp(harp);
                }

            }
            if (check)
                EventNotify.Broadcastmsg((ushort)ENotifyEvent.RefreshHpState);
        }
        /// <summary>
        /// Runs the base update, then ticks the UAV behaviour helper and the buff manager once per
        /// frame.
        /// </summary>
        internal override void OnUpdate()
        {
            base.OnUpdate();
            UavBehaviourHelper.Instance.Update();
            buffManager.OnUpdate();
        }

        //处理机器人数据
        protected void ReceiveBotPlayer(object[] data)
        {
            // Each element of data is itself an object[] with the bot id at index 0 and a
            // BotOlEvent byte at index 1. The per-event handlers read their payload from index 2
            // onward, and event types not listed here are skipped.
            for (int i = 0; i < data.Length; i++)
            {
                object[] dataObj = (object[])data[i];
                byte dataType = (byte)dataObj[1];
                switch ((BotOlEvent)dataType)
                {
                    case BotOlEvent.AddPlayer:
                        AddPlayer(dataObj);
                        break;
                    case BotOlEvent.Move:
                        BotPlayerMove(dataObj);
                        break;
                    case BotOlEvent.Reborn:
                        //机器人
                        Bot_Reborn(dataObj);
                        break;
                    case BotOlEvent.AI_Reload:
                        AI_Reload(dataObj);
                        break;
                    case BotOlEvent.AI_Rotate:
                        AI_Rotate(dataObj);
                        break;
                    case BotOlEvent.AI_Crouch:
                        AI_Crouch(dataObj);
                        break;
                    case BotOlEvent.CheckAttack:
                        Bot_CheckAttack(dataObj);
                        break;
                    case BotOlEvent.InstallFinishBomb:
                        AI_InstallFinishBomb(dataObj);
                        break;
                    case BotOlEvent.InstallBomb:
                        AI_InstallBomb(dataObj);
                        break;
                }
            }
        }
        //复活
        private void Bot_Reborn(object[] data)
        {
            // The respawn position arrives as a byte array holding three floats, read in x, y, z
            // order. Each Deserialize call advances index past the value it reads.
            BOTBase_Online _bot_base = BOTOnlineManager.Instance.GetBot((int)data[0]);
            Vector3 pos = new Vector3();
            byte[] arr = (byte[])data[2];
            int index = 0;
            ExitGames.Client.Photon.Protocol.Deserialize(out pos.x, arr, ref index);
            ExitGames.Client.Photon.Protocol.Deserialize(out pos.y, arr, ref index);
            ExitGames.Client.Photon.Protocol.Deserialize(out pos.z, arr, ref index);
            _bot_base.OnReborn(pos);
        }
        /// <summary>
        /// dataObj[0] selects the update: 1 sets the assist count and 2 sets rebornIndex, using the
        /// value in dataObj[2]. The player is found by the player id in dataObj[1], not by ownerID,
        /// and an unknown id is ignored. Any other type goes to OnHandlerOtherEvent.
        /// </summary>
        private void SyncPlayerAssist(object[] dataObj)
        {
            byte dataType = (byte)dataObj[0];
            if (dataType == 1 || dataType == 2)
            {
                int ownerID = (int)dataObj[1];
                FightPlayerData fightPlayerData = FightPlayerDataManager.Inst.GetPlayerByPlayerId(ownerID);
                if (fightPlayerData != null)
                {
                    if (dataType == 1)
                    {
                        int assists = (int)dataObj[2];
                        fightPlayerData.assists = assists;
                    }
                    else if (dataType == 2)
                    {
                        int rebornIndex = (int)dataObj[2];
                        fightPlayerData.rebornIndex = rebornIndex;
                    }
                }
            }
            else
                OnHandlerOtherEvent(dataObj, dataType);
        }
        /// <summary>
        /// Empty hook for subclasses that handle further SyncPlayerAssist types.
        /// </summary>
        protected virtual void OnHandlerOtherEvent(object[] dataObj, byte dataType)
        { }
        //添加玩家
        private void AddPlayer(object[] dataObj)
        {
            // Builds player data for a newly joined online bot from a fixed layout: 0 ownerID, 2
            // name, 3 icon, 4 skin, 5 weapon, 6 current HP, 7 team, 8 packed position, 9 kills, 10
            // deaths, 11 rank, 12 country flag. Index 1 is the event type already read by
            // ReceiveBotPlayer. A bot prefab is then instantiated from Resources, initialized with
            // this data and registered with BOTOnlineManager.
            FightPlayerData fightPlayerData = new FightPlayerData();
            fightPlayerData.ownerID = (int)dataObj[0];
            fightPlayerData.playerName = GameStaticData.GetNormalName(dataObj[2].ToString());
            fightPlayerData.icon = (int)dataObj[3];
            fightPlayerData.skinID = (int)dataObj[4];
            fightPlayerData.wponID = (int)dataObj[5];
            fightPlayerData.curHp = (int)dataObj[6];
            // Max HP is fixed at 1000 whatever current HP is sent. playerID is ownerID offset by
            // 1000, so ownerID 7 gives playerID 1007.
            fightPlayerData.maxHp = 1000;
            fightPlayerData.playerID = fightPlayerData.ownerID + 1000;
            // The team arrives boxed as an int, so it is unboxed as int before narrowing to byte.
            // Unboxing it directly to byte would throw an InvalidCastException.
            fightPlayerData.team = (FightTeam)(byte)(int)dataObj[7];
            Vector3 pos = new Vector3();
            byte[] arr = (byte[])dataObj[8];
            int index = 0;
            ExitGames.Client.Photon.Protocol.Deserialize(out pos.x, arr, ref index);
            ExitGames.Client.Photon.Protocol.Deserialize(out pos.y, arr, ref index);
            ExitGames.Client.Photon.Protocol.Deserialize(out pos.z, arr, ref index);
            fightPlayerData.position = pos;
            fightPlayerData.killNum = (int)dataObj[9];
            fightPlayerData.deaths = (int)dataObj[10];
            fightPlayerData.rank = (int)dataObj[11];
            fightPlayerData.countryflag = (int)dataObj[12];
            GameObject obj = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/BOT/BOT_Online")) as GameObject;
            BOTBase_Online bot = obj.GetComponent<BOTBase_Online>();
            bot.Init(fightPlayerData);
            BOTOnlineManager.Instance.AddBot(bot);
        }
        //BOT移动
        private void BotPlayerMove(object[] dataObj)
        {
            // Unknown bot ids are ignored. Index 2 holds the destination as three packed floats.
            // When the message has exactly four elements, index 3 holds a point to face, and the
            // bot turns toward it before the move is issued.
            BOTBase_Online bot = BOTOnlineManager.Instance.GetBot((int)dataObj[0]);
            if (bot != null)
            {
                Vector3 dest = new Vector3();
                byte[] arr = (byte[])dataObj[2];
                int index = 0;
                ExitGames.Client.Photon.Protocol.Deserialize(out dest.x, arr, ref index);
                ExitGames.Client.Photon.Protocol.Deserialize(out dest.y, arr, ref index);
                ExitGames.Client.Photon.Protocol.Deserialize(out dest.z, arr, ref index);
                Vector3 dir = new Vector3();
                if (dataObj.Length == 4)
                {
                    arr = (byte[])dataObj[3];
                    index = 0;
                    ExitGames.Client.Photon.Protocol.Deserialize(out dir.x, arr, ref index);
                    ExitGames.Client.Photon.Protocol.Deserialize(out dir.y, arr, ref index);
                    ExitGames.Client.Photon.Protocol.Deserialize(out dir.z, arr, ref index);
                    Vector3 targetDir = dir - bot.transform.position;
                    bot.Rotate(targetDir,null);
                }
                bot.Move.GotoDestination(dest);
            }
        }

        //换弹
        private void AI_Reload(object[] data)
        {
            // This and the following bot handlers apply their event only to a known bot that is
            // not dead.
            int botID = (int)data[0];
            BOTBase_Online bot = BOTOnlineManager.Instance.GetBot(botID);
            if (bot != null && !bot.IsDie())
            {
                bot.notify.broadcast((ushort)ENotifyEvent.AI_Reload);
            }
        }

        //转向
        private void AI_Rotate(object[] data)
        {

            Vector3 _target = new Vector3();
            int botID = (int)data[0];
            BOTBase_Online bot = BOTOnlineManager.Instance.GetBot(botID);
            if (bot != null && !bot.IsDie())
            {
                byte[] arr = (byte[])data[2];
                int index = 0;

                ExitGames.Client.Photon.Protocol.Deserialize(out _target.x, arr, ref index);
                ExitGames.Client.Photon.Protocol.Deserialize(out _target.y, arr, ref index);
                ExitGames.Client.Photon.Protocol.Deserialize(out _target.z, arr, ref index);
                // The facing direction is the target point minus the bot's position. For example,
                // a target at (10,0,5) with the bot at (4,0,5) gives (6,0,0).
                Vector3 targetDir = _target - bot.transform.position;
                bot.Rotate(targetDir,null);

            }
        }
        //蹲下和起立
        private void AI_Crouch(object[] data)
        {
            int botID = (int)data[0];
            // data[2] is a byte: 1 means crouch, and any other value means stand up.
            bool isCrouch = (byte)data[2] == 1 ? true : false;
            BOTBase_Online bot = BOTOnlineManager.Instance.GetBot(botID);
            if (bot != null && !bot.IsDie())
            {
                if (isCrouch)
                {
                    bot.notify.broadcast((ushort)ENotifyEvent.AI_Crouch);
                }
                else
                {
                    bot.notify.broadcast((ushort)ENotifyEvent.AI_StandUp);
                }
            }
        }
        //判断是否可攻击
        private void Bot_CheckAttack(object[] data)
        {
            int botID = (int)data[0];
            int targetId = (int)data[2];
            BOTBase_Online bot = BOTOnlineManager.Instance.GetBot(botID);
            if (bot != null)
            {
                List<BOTBase> list;
                if (bot.FightData.team == FightTeam.TeamA)
                {
                    list = BOTManager.Instance.TeamBList;
                }
                else
                {
                    list = BOTManager.Instance.TeamAList;
                }
            }
        }
        //安装完毕
        private void AI_InstallFinishBomb(object[] data)
        {
            int botID = (int)data[0];
            BOTBase_Online bot = BOTOnlineManager.Instance.GetBot(botID);
            if (bot != null && !bot.IsDie())
            {
                // Re-equips the weapon that AI_InstallBomb saved in MainWeaponId and switches the
                // animator to match.
                bot.WponCtrl.InitWeapon(bot.WponCtrl.MainWeaponId);
                ((BOTAnimatorController_Online)bot.AnimaCtrl).ChangeWeaponAnima(bot.WponCtrl.MainWeaponId);
            }
        }
        //安装C4

        private void AI_InstallBomb(object[] data)
        {
            int botID = (int)data[0];
            BOTBase_Online bot = BOTOnlineManager.Instance.GetBot(botID);
            if (bot != null && !bot.IsDie())
            {
                // The current weapon id is saved into MainWeaponId before the C4 is equipped, so
                // AI_InstallFinishBomb can return the bot to that weapon.
                bot.WponCtrl.MainWeaponId = bot.WponCtrl.WeaponId;
                bot.WponCtrl.InitWeapon(BattleNormalConst.C4BurstID);
                ((BOTAnimatorController_Online)bot.AnimaCtrl).ChangeWeaponAnima(BattleNormalConst.C4BurstID);
            }
        }
        //处理机器人开火事件
        private void ReceiveBotAttack(object[] data)
        {
            // Handles a bot shot laid out as shooter id, target id, target HP after the shot, and
            // a hit flag sent as int 1 or 0. Firing starts for any known shooter, but damage is
            // applied only on a hit. A bot target has its HP and damage record updated here, while
            // a human target receives a fire-back array through its controller.
            int shooter = (int)data[0];
            int target = (int)data[1];
            bool result = (int)data[3] == 1 ? true : false;
            BOTBase_Online bot = BOTOnlineManager.Instance.GetBot(shooter);
            if (bot == null)
                return;
            bot.FightCtrlOl.StartFire(target, result);
            FightPlayerData fpd = FightPlayerDataManager.Inst.GetPlayer(target);
            if (fpd != null && result)
            {
                if (fpd.IsBot)
                {
                    BOTBase_Online bot_Target = BOTOnlineManager.Instance.GetBot(target);
                    if (bot_Target != null)
                    {
                        int currTotalHp = (int)data[2];
                        // Damage is fpd's stored HP minus the reported HP, clamped at 0 further
                        // down. Examples: 100 then 70 gives 30; 100 then -10 gives 110 and counts
                        // as a kill; 100 then 120 records 0. fpd's HP is read before the bot's HP
                        // is overwritten on the next line.
                        int dmg = fpd.curHp - currTotalHp;
                        bot_Target.FightData.curHp = (int)data[2];
                        //受伤玩家数据
                        PlayerDMG hurter = PlayerDMG.New();
                        hurter.ownerID = target;
                        hurter.team = fpd.team;
                        hurter.ishead = false;
                        hurter.name = fpd.playerName;
                        //真实血量扣除
                        hurter.dmg = Mathf.Max(0, dmg);
                        //玩家数据
                        PlayerDMG killer = PlayerDMG.New();
                        killer.ownerID = shooter;
                        FightPlayerData shooterData = FightPlayerDataManager.Inst.GetPlayer(shooter);
                        killer.team = shooterData.team;
                        killer.name = shooterData.playerName;
                        killer.wponID = EquipTool.GetEquipcontainerDataByID(shooterData.wponID).form1;
                        // The kill flag passed to the damage record is whether the reported HP is
                        // 0 or below.
                        FightDMGMgr.Inst.UpdateRecord(killer, hurter, currTotalHp <= 0);
                        // A surviving bot gets a BeAttack notification. A dead one triggers the
                        // fight sound, the bot-death broadcast, the mode's player-death event and
                        // both rank refreshes.
                        if (bot_Target.FightData.curHp > 0)
                        {
                            bot_Target.notify.broadcast<object>((ushort)ENotifyEvent.BeAttack, null);
                        }
                        else
                        {
                            EventNotify.Broadcastmsg((ushort)ENotifyEvent.FightSound);
                            BroadcastMsg.Instance.Broadcast<int>(BOTMsg.BotDead.ToString(), target);
                            ModeNotify.Broadcastmsg(ModeEvent.OnPlayerDieByOwnerID, hurter, killer);                          
                            EventNotify.Broadcastmsg((ushort)ENotifyEvent.OnRefreshPublicRank);
                            EventNotify.Broadcastmsg((ushort)ENotifyEvent.RefreshPlayerRank, GetPlayerACERank());
                        }
                    }
                }
                else
                {
                    // The fire-back array has 12 slots. The first holds the target HP reported by
                    // the server and the sixth the shooter's current weapon form id; the other hit
                    // details are zero.
                    object[] _damageData = new object[]
                    {
                        data[2],
                        0,//距离
                        0,//方向
                        0,//命中部位
                        false,//命中类型
                        bot.FightCtrlOl.WponCtrl.GunData.curForm.form.id,
                        shooter,//发炮玩家ownerid
                        target,//受击玩家ownerid
                        0,//甲
                        (byte)0,//1定身2击飞
                        (byte)0,//表现受击方向（0前 1左 2右 3后）
                        0//部位改变
                        };
                    // Damage to the local player goes to the first-person controller in
                    // CombatTool.first, and other players receive it on their own controller.
                    BasicController bc = BasicController.Get(target);
                    if (bc.ID == PhotonNetwork.player.ID)
                    {
                        CombatTool.first.notify.broadcast((ushort)ENotifyEvent.OnHandlerFireBack, _damageData);
                    }
                    else
                    {
                        bc.notify.broadcast((ushort)ENotifyEvent.OnHandlerFireBack, _damageData);
                    }
                }
            }
        }

        protected override void OnGameStateAndGameProgerss(object[] data)
        {
            base.OnGameStateAndGameProgerss(data);
        }
        
        //等待开始
        protected override void WaitForRoundStart(object[] data)
        {
            // A null payload is ignored and leaves _notInitWaiting unchanged.
            if (data == null)
            {
                return;
            }
            PhotonTool.round.waitTime = (int)data[0];
            // Only a positive wait time, given in seconds, restarts the wait countdown, scaled to
            // milliseconds (5 becomes 5000). The waiting flag below is set either way.
            if (PhotonTool.round.waitTime > 0)
            {
                WaitTimerFinish();
                WaitTimerStart(PhotonTool.round.waitTime * 1000);
            }
            _notInitWaiting = true;
        }
        protected override void RoundStart(object[] data)
        {
            base.RoundStart(data);
            // Closes the wait countdown and starts the round countdown, using roundTime in seconds
            // times 1000.
            WaitTimerFinish();
            RoundTimerStart(PhotonTool.round.roundTime * 1000);
            EventNotify.Broadcastmsg<bool>((ushort)ENotifyEvent.OpenOrCloseMoveCamera, false);
            //若是第一次就开启无敌时间
            if (!zr)
            {
                SetGodTimeState(true);
            }
            // Movement and logic of the local controller, paused in RoundEnd, resume here.
            if (ctrl != null)
            {
                ctrl.moveMgr.pause = false;
                ctrl.logicMgr.pause = false;
            }
            // Set after the check above, so only the first round start grants god time here. Later
            // grants come through OnPlayerRebornOtherOption.
            zr = true;
        }
        protected override void RoundEnd(object[] data)
        {
            // The death, round and wait timers are all reset before the base handler runs.
            ResetTimer(zs);
            ResetTimer(_roundTimer);
            ResetTimer(_waitTimer);
            base.RoundEnd(data);
            // data[0] packs three bytes: bits 16 to 23 hold the winning team, bits 8 to 15 team
            // A's win count and bits 0 to 7 team B's. For example, 0x010302 gives winTeam byte 1,
            // team A 3 and team B 2.
            int arg = (int)data[0];
            byte aTeamWinNum = (byte)((arg >> 8) & 0xFF);
            byte bTeamWinNum = (byte)(arg & 0xFF);
            FightTeam winTeam = (FightTeam)(byte)((arg >> 16) & 0xFF);
            PhotonTool.round.aTeamNum = aTeamWinNum;
            PhotonTool.round.bTeamNum = bTeamWinNum;
            PhotonTool.round.winTeam = winTeam;
            // The local controller stays paused until the next RoundStart. Held crouch and
            // slow-walk inputs are dropped so they are not still set when play resumes.
            if (ctrl != null)
            {
                ctrl.moveMgr.pause = true;
                ctrl.logicMgr.pause = true;
                //关闭蹲下和慢走
                if (ctrl.motor != null)
                {
                    ctrl.motor.inputCrouch = false;
                    ctrl.motor.inputSlowWalk = false;
                }
            }
            PhotonTool.round.roundTime = 0;

            EventNotify.Broadcastmsg<bool>((ushort)ENotifyEvent.OpenOrCloseMoveCamera, true);
            EventNotify.Broadcastmsg((ushort)ENotifyEvent.OnRefreshPublicRank);
            // Dropped weapons are cleaned up at the end of each round.
            CombatManager.Inst.dropMgr.wpon.Cleanup();
        }
        protected override void GameOver(object[] data)
        {
            // Unlike RoundEnd, the wait and round timers are removed from TimerSystem here rather
            // than reset. The result screen gets the raw data plus the PvP win flag.
            base.GameOver(data);
            PhotonTool.round.roundTime = 0;
            TimerSystem.Inst.Remove(_waitTimer);
            TimerSystem.Inst.Remove(_roundTimer);
			// The fight state is marked finished only when the running-data instance exists.
			if (GameRunningData.Instance != null) GameRunningData.Instance.fightState = FightState.Finish ;
            EventNotify.Broadcastmsg((ushort)ENotifyEvent.LockCamera);
            EventNotify.Broadcastmsg<object[], bool>((ushort)ENotifyEvent.ShowResult, data, GameStaticData.PVPIsWin); 
        }
        protected override void OnPlayerDieByOwnerID(PlayerDMG hurter, PlayerDMG killer)
        {
            // Deaths reported after the whole match has ended are ignored.
            if (curState == RoundState.TotalEnded)
            {
                return;
            }
            base.OnPlayerDieByOwnerID(hurter, killer);
            // When the viewer manager reports it handled the death of its current first-person
            // target, the rest of this handler is skipped.
            if (CombatViewerManager.Instance.HandlerOnCurTargetKilledInFirstView(hurter.ownerID))
            {
                return;
            }
            // When the local owner dies, LimitManager is cleared and the remaining-limit display
            // refreshed.
            if (ownerID == hurter.ownerID)
            {
                LimitManager.Instace.Clear();
                EventNotify.Broadcastmsg((ushort)ENotifyEvent.RefreshRemainSacke);
            }
            // The dead player's controller, when it is a FightController with a player, has its
            // god flag set.
            BasicController hurterBc = BasicController.Get(hurter.ownerID);
            if (hurterBc != null)
            {
                FightController hurterFc = hurterBc as FightController;
                if (hurterFc != null && hurterFc.player != null)
                {
                    hurterFc.player.god = true;
                }
            }
            if (ownerID == hurter.ownerID)
            {
                EventNotify.Broadcastmsg((ushort)ENotifyEvent.OwnerDie);
                ctrl.recoil.move.Reset(ctrl.position);
                if (ctrl.motor != null)
                {
                    //关闭蹲下和慢走
                    ctrl.motor.inputCrouch = false;
                    ctrl.motor.inputSlowWalk = false;
                }
                OpenDieObserverPerspective(hurter.ownerID, killer.ownerID);
                // The respawn countdown starts only during a playing round. It lasts 4000 ms,
                // calls DieWaitInterval on each interval and DieWaitFinish at the end, and
                // DieWaitFinish respawns the local player.
                if (curState == RoundState.Playing)
                {
                    zs.Reset();
                    zs.lifeTime = 4000;
                    zs.intervalCallback = DieWaitInterval;
                    zs.callback = DieWaitFinish;
                    TimerSystem.Inst.AddTimer(zs);
                }
            }
            EventNotify.Broadcastmsg((ushort)ENotifyEvent.FightSound);
            // Any human, non-bot player who dies in a playing round has firing limited and face
            // control switched off.
            if (curState == RoundState.Playing)
            {
                FightPlayerData fpd = FightPlayerDataManager.Inst.GetPlayer(hurter.ownerID);
                if (fpd != null && !fpd.IsBot)
                {
                    BasicController bc = BasicController.Get(hurter.ownerID);
                    if (bc != null)
                    {
                        bc.notify.broadcast((ushort)ENotifyEvent.OnLimitFire);
                        bc.notify.broadcast((ushort)ENotifyEvent.ControlFace, false, true);
                    }
                }
            }
            // The death camera animation receives the killer id first and the victim id second.
            EventNotify.Broadcastmsg((ushort)ENotifyEvent.DieCameraAnim, new object[] { killer.ownerID, hurter.ownerID });
        }
        protected override void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect)
        {
            // Before the base respawn runs, the local controller is reset: face control
            // re-enabled, recoil and last skin cleared, first-person mode restored and move input
            // zeroed.
            if (ownerID == this.ownerID)
            {
                if (ctrl != null)
                {
                    ctrl.notify.broadcast((ushort)ENotifyEvent.ControlFace, true, true);
                    ctrl.recoil.Clear();
                    ctrl.skinMgr.lastSkin.Clear();
                    ctrl.ctrlMode = CtrlMode.First;
                    //清除角色移动动画状态，防止跳跃或移动时复活动画异常
                    ctrl.motor.inputMoveDirection = Vector3.zero;
                }
            }
            base.OnPlayerRebornByOwnerID(ownerID, team, autoSelect);
            if (ownerID == this.ownerID)
            {
                // zr follows PhotonTool's round state, so a respawn during a playing round lets
                // OnPlayerRebornOtherOption grant god time again.
                zr = PhotonTool.roundState == RoundState.Playing;
                EventNotify.Broadcastmsg((ushort)ENotifyEvent.ResetFaceAndPrivacyView);
                if (ctrl != null)
                {
                    // Movement and logic stay paused if the respawn happens outside a playing
                    // round, for example between rounds.
                    ctrl.moveMgr.pause = curState != RoundState.Playing;
                    ctrl.logicMgr.pause = curState != RoundState.Playing;
                }
                // The first-person view is reset unless the local user is in Judge mode.
                if (JudgePlayer.Inst.mode != Judge.Judge)
                {
                    EventNotify.Broadcastmsg((ushort)ENotifyEvent.SetFirstPerspective, ViewerType.None, -1, -1.0f);
                }
            }
            // Runs for every respawn, not only the local one. The default implementation acts only
            // for the local owner.
            OnPlayerRebornOtherOption(ownerID, team);
        }
        /// <summary>
        /// Runs when ModeNotify sends FirstPlayerGodTimeFinish, and switches the local player's god
        /// state off.
        /// </summary>
        protected virtual void OnFirstPlayerGodTimeFinish()
        {
            SetGodTimeState(false);
        }
        protected override void playDieEff(PlayerDMG hurter, PlayerDMG killer)
        {
            // Death effects play only while the match is still running and the local user is in
            // Combat mode.
            if (curState == RoundState.TotalEnded || JudgePlayer.Inst.mode != Judge.Combat)
            {
                return;
            }
            base.playDieEff(hurter, killer);
            BasicController hurterBc = BasicController.Get(hurter.ownerID);
            if (hurterBc != null && hurter != null)
            {
                hurterBc.notify.broadcast(
                    (ushort)ENotifyEvent.DieAnim,
                    hurter,
                    killer
                    );
            }
        }
        protected override List<int> GetWponPackgeByCustom()
        {
            // Filters the base custom weapon package. Zero and negative ids are skipped, each
            // remaining server id is looked up as CSEquipData, and only EQUIP entries whose
            // subclass is neither a flash nor a smoke bomb are kept. The result holds each kept
            // item's vXmlId rather than its server id.
            List<int> list = base.GetWponPackgeByCustom();
            List<int> list2 = new List<int>();
            //移除手雷掉落
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] > 0)
                {
                    CSEquipData cse = EquipTool.GetCSEquipDataByServerID(list[i]);
                    if (cse != null)
                    {
                        if (cse.type == CUSTOMTYPE.EQUIP)
                        {
                            Equipui equip = EquipTool.GetEquipuiDataByEquip(cse.vXmlId);
                            WponType type = (WponType)equip.subclass;
                            if (type != WponType.Flashbomb && type != WponType.Smokebomb)
                            {
                                list2.Add(cse.vXmlId);
                            }
                        }
                    }
                }
            }
            return list2;
        }

        /// <summary>
        /// Gives the local player god time again on respawn when zr is true and a controller
        /// exists. Face control is switched off first.
        /// </summary>
        protected virtual void OnPlayerRebornOtherOption(int ownerID, FightTeam team)
        {
            //重开本局无敌时间未结束
            if (ownerID == this.ownerID && zr && ctrl != null)
            {
                ctrl.notify.broadcast((ushort)ENotifyEvent.ControlFace, false, false);
                SetGodTimeState(true);
            }
        }
        /// <summary>
        /// Only the local owner's first join reaches the base handler, and joins by anyone else are
        /// ignored here.
        /// </summary>
        protected override void OnPlayerFirstJoinGame(int ownerID, bool isObserver, ref object[] data)
        {
            if (ownerID == this.ownerID)
            {
                base.OnPlayerFirstJoinGame(ownerID, isObserver, ref data);
            }
        }

        /// <summary>
        /// The victim and then the killer are sent as third-person perspective targets, so the
        /// killer request comes last. The delay is 2 seconds in normal mode and none in any VR
        /// mode. The local controller then switches to third person and, if the third-person object
        /// is returned, plays its death animation.
        /// </summary>
        protected virtual void OpenDieObserverPerspective(int hurterID, int killerID)
        {
            float waitTime = 2f;
            if (VRManager._Mode != EVRMode.Normal)
            {
                waitTime = 0f;
            }
            EventNotify.Broadcastmsg((ushort)ENotifyEvent.SetFirstPerspective, ViewerType.Third, hurterID, waitTime);
            EventNotify.Broadcastmsg((ushort)ENotifyEvent.SetFirstPerspective, ViewerType.Third, killerID, waitTime);

            if (ctrl != null)//主动切换至上帝视角
            {
                ctrl.ctrlMode = CtrlMode.Third;
                MonoBehaviour obj = ctrl.notify.broadcastFun<MonoBehaviour>((ushort)ENotifyEvent.GetThird);
                if (obj != null)
                {
                    ctrl.blend.isDie = true;
                    obj.GetComponent<ThirdAnimatorManager>()
                    .PlayDieAnim();
                }
            }
        }
        /// <summary>
        /// Scores kills between different teams, while a team kill changes nothing here, not even
        /// team counters. A death counts unless it is a C4 kill. The killer gains nothing on a Drop
        /// death, and a C4 kill adds no kill count but can still add score.
        /// </summary>
        protected override void CalculatePlayerSocre(PlayerDMG hurter, PlayerDMG killer)
        {
            if (hurter.team == killer.team)
            {
                return;
            }
            FightPlayerData fpd = FightPlayerDataManager.Inst.GetPlayer(hurter.ownerID);
            if (fpd != null && hurter.deadType != DeadType.C4Kill)
            {
                fpd.deaths++;
            }
            fpd = FightPlayerDataManager.Inst.GetPlayer(killer.ownerID);
            if (fpd != null && hurter.deadType != DeadType.Drop)
            {
                if (hurter.deadType != DeadType.C4Kill)
                {
                    fpd.keepKillNum++;
                    fpd.killNum++;
                }
                if (hurter.ishead)
                {
                    fpd.score += 25;
                }
                // Example: a killer with no kills lands a headshot kill, so killNum becomes 1 and
                // score rises by 25 plus 15, i.e. 40. Each later kill adds 15, or 40 with a
                // headshot.
                if (fpd.killNum >= 1)
                {
                    fpd.score += 15;
                }
                // Only the local player's own score is reported to the server.
                if (killer.ownerID == ownerID)
                {
                    PhotonEventCall.SendToServer((byte)ENetReceive.GameKill, new object[] { fpd.score });
                }
            }
            EventNotify.Broadcastmsg((ushort)ENotifyEvent.RefreshPlayerRank, GetPlayerACERank());
            CalculateAthRoundData(hurter, killer);

        }

        /// <summary>
        /// For modes outside the listed names, each kill adds one to a team counter in
        /// PhotonTool.round. Team A's counter rises when team A kills normally or when team B's
        /// killer is credited with a Drop death; team B's rises in the mirrored cases. The counter
        /// is then capped and may trigger a notice, and the public rank refreshes.
        /// </summary>
        protected virtual void CalculateAthRoundData(PlayerDMG hurter, PlayerDMG killer)
        {
            if (PhotonTool.lastRoomData.gameMode != "Trb"
                && PhotonTool.lastRoomData.gameMode != "Gost"
                && PhotonTool.lastRoomData.gameMode != "Ttrb"
                && PhotonTool.lastRoomData.gameMode != "Gtrb"
                  && PhotonTool.lastRoomData.gameMode != "Inf"
                  && PhotonTool.lastRoomData.gameMode != "Vinf"
                   && PhotonTool.lastRoomData.gameMode != "Person"
                  && PhotonTool.lastRoomData.gameMode != "Path"
                  && PhotonTool.lastRoomData.gameMode != "Occ"
                && PhotonTool.lastRoomData.gameMode != "Socc"
                && PhotonTool.lastRoomData.gameMode != "Qua"
                && PhotonTool.lastRoomData.gameMode != "Anni"
                && PhotonTool.lastRoomData.gameMode != "Ganni"
                 && PhotonTool.lastRoomData.gameMode != "Tqua"
                && PhotonTool.lastRoomData.gameMode != "Trb5v5")
            {

                {
                    if ((killer.team == FightTeam.TeamA && hurter.deadType != DeadType.Drop) ||
                      (killer.team == FightTeam.TeamB && hurter.deadType == DeadType.Drop))
                    {
                        PhotonTool.round.aTeamNum++;

                        if (PhotonTool.lastRoomData.gameMode == "That"
                            || PhotonTool.lastRoomData.gameMode == "Thuav")
                        {
                        }
                        else
                        {
                            // Except in That and Thuav modes, the counter is capped at
                            // succeedCount when that is non-zero, otherwise at WinKillNum. A
                            // TimeNotice for the team is sent when exactly 5 remain. Example:
                            // succeedCount 50 and the count rising from 44 to 45 sends the notice,
                            // while a count already at 50 stays 50.
                            if (PhotonTool.lastRoomData.succeedCount != 0)
                            {
                                PhotonTool.round.aTeamNum = Mathf.Min(PhotonTool.round.aTeamNum, PhotonTool.lastRoomData.succeedCount);
                                if (PhotonTool.lastRoomData.succeedCount - PhotonTool.round.aTeamNum == 5)
                                {
                                    EventNotify.Broadcastmsg<FightTeam>((ushort)ENotifyEvent.TimeNotice, FightTeam.TeamA);
                                }
                            }
                            else
                            {
                                PhotonTool.round.aTeamNum = Mathf.Min(PhotonTool.round.aTeamNum, PhotonTool.round.WinKillNum);
                                if (PhotonTool.round.WinKillNum - PhotonTool.round.aTeamNum == 5)
                                {
                                    EventNotify.Broadcastmsg<FightTeam>((ushort)ENotifyEvent.TimeNotice, FightTeam.TeamA);
                                }
                            }
                        }
                    }
                    else if ((killer.team == FightTeam.TeamB && hurter.deadType != DeadType.Drop) ||
                        (killer.team == FightTeam.TeamA && hurter.deadType == DeadType.Drop))
                    {
                        // Mirror of the team A branch above, applied to team B's counter with the
                        // same caps and notice.
                        PhotonTool.round.bTeamNum++;

                        if (PhotonTool.lastRoomData.gameMode == "That"
                      || PhotonTool.lastRoomData.gameMode == "Thuav")
                        {
                        }
                        else
                        {
                            if (PhotonTool.lastRoomData.succeedCount != 0)
                            {
                                PhotonTool.round.bTeamNum = Mathf.Min(PhotonTool.round.bTeamNum, PhotonTool.lastRoomData.succeedCount);
                                if (PhotonTool.lastRoomData.succeedCount - PhotonTool.round.bTeamNum == 5)
                                {
                                    EventNotify.Broadcastmsg<FightTeam>((ushort)ENotifyEvent.TimeNotice, FightTeam.TeamB);
                                }
                            }
                            else
                            {
                                PhotonTool.round.bTeamNum = Mathf.Min(PhotonTool.round.bTeamNum, PhotonTool.round.WinKillNum);
                                if (PhotonTool.round.WinKillNum - PhotonTool.round.bTeamNum == 5)
                                {
                                    EventNotify.Broadcastmsg<FightTeam>((ushort)ENotifyEvent.TimeNotice, FightTeam.TeamB);

                                }
                            }
                        }
                    }
                }
                EventNotify.Broadcastmsg((ushort)ENotifyEvent.OnRefreshPublicRank);
            }
        }
        /// <summary>
        /// Builds results from local data, sorts them with CompareACE and returns the zero-based
        /// position of the local owner, or -1 when absent. If the owner appears more than once, the
        /// last position wins.
        /// </summary>
        public int GetPlayerACERank()
        {
            List<DataFightInfo> list = UIFightBattleResultBase.CalculateGameFightResultFromLoacl();
            list.Sort(new CompareACE());
            int rank = -1;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].ownerID == ownerID)
                {
                    rank = i;
                }
            }
            return rank;
        }
        protected virtual void DieWaitInterval(int time)
        {
            // Called on each interval of the 4000 ms wait. Once fewer than 3000 ms remain, i.e.
            // after about one second, all skins of the local controller are hidden on every later
            // tick.
            if (!zs.isComplete && zs.surplusTime < 3000)
            {
                ctrl.skinMgr.InactiveAllSkin(true, true);
            }
        }
        /// <summary>
        /// Unless the match has fully ended, sets the mode state to Playing and respawns the local
        /// owner on its own team with autoSelect on.
        /// </summary>
        protected virtual void DieWaitFinish()
        {
            if (curState != RoundState.TotalEnded)
            {
                curState = RoundState.Playing;
                OnPlayerRebornByOwnerID(ownerID, PhotonTool.round.selfTeam, true);
            }
        }
        /// <summary>
        /// Turning god time on raises FirstPlayerGodTimeStart on ModeNotify and sets god on the
        /// local first-person controller. Turning it off only clears god on that controller. With
        /// no CombatTool.first, only the start event is sent.
        /// </summary>
        protected virtual void SetGodTimeState(bool active)
        {
            if (active)
            {
                ModeNotify.Broadcastmsg(ModeEvent.FirstPlayerGodTimeStart);
                if (CombatTool.first != null)
                {
                    CombatTool.first.notify.broadcast((ushort)ENotifyEvent.SetPlayerGod, true);
                }
            }
            else
            {
                if (CombatTool.first != null)
                {
                    CombatTool.first.notify.broadcast((ushort)ENotifyEvent.SetPlayerGod, false);
                }
            }
        }

        /// <summary>
        /// Payload: 0 server buff id, 1 buff data id, 2 active flag, 3 player id, 4 packed
        /// position, 5 local-player byte. A null in one of the first four gives -1, -1, false or
        /// -2. Buffs with buffTarget 1 are placed in the world first. Then, if the player is not
        /// the local Photon player or the buff type is 5, 15 or 18, the buff is tracked as a player
        /// buff. Otherwise LimitManager applies it for the local player.
        /// </summary>
        protected virtual void ReceiveBufferState(ref object[] data)
        {
            //服务器触发buff服务器端产生唯一标识
            int serverId = data[0] == null ? -1 : (int)data[0];
            //buff物品ID
            int buffId = data[1] == null ? -1 : (int)data[1];
            //是否激活
            bool isActice = data[2] == null ? false : (bool)data[2];
            //激活的玩家对象
            int playerId = data[3] == null ? -2 : (int)data[3];
            //发包功能的位置信息
            Vector3 target = GTool.Byte2Vector3((byte[])data[4]);
            bool isLocalPlayer = (((byte)data[5]) == 0) ? false : true;

            //区域性的BUFF
            Uavbuffdata buff = XmlsManager.Inst.UavBuffDatas.GetDataByID(buffId);
            // An unknown buff id ends handling.
            if (buff == null)
            {
                return;
            }

            if (buff.buffTarget == 1)
            {
                if (isActice)
                {
                    UavBuffBase regionBuff = null;
                    UnityEngine.NavMeshHit hit;
                    // The position moves to the nearest NavMesh point within 8 units on area mask
                    // 1 when one exists; otherwise the sent position is kept.
                    if (UnityEngine.NavMesh.SamplePosition(target, out hit, 8, 1))
                    {
                        target = hit.position;
                    }
                    regionBuff = UavBuffHelper.Instance.CreateBuff(serverId, buff, target, isLocalPlayer);
                    if (regionBuff != null)
                    {
                       this.BuffManager.AddBuff(serverId, regionBuff);
                    }
                }
                else
                {
                    // Deactivation finishes and removes the region buff by its server id, and an
                    // unknown id is ignored.
                    UavBuffBase regionBuff=this.BuffManager.GetBuffByServerId (serverId);
                    if (regionBuff != null)
                    {
                        regionBuff.Finish();
                        this.BuffManager.RemoveBuff(serverId);
                    }
                }
            }
            if (playerId != PhotonNetwork.player.ID || buff.type == 5 || buff.type == 18 || buff.type == 15)
            {
                if (buff != null)
                {
                    FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(playerId);


                    if (isActice)
                    {


                        UavBuffBase playerBuff = null;

                        //目标类型为玩家
                        if (buff.buffTarget == 0)
                        {
                            // A player buff is created only for buffTarget 0, so other targets add
                            // nothing in this branch.
                            playerBuff = UavBuffHelper.Instance.CreateBuff(serverId, buff, playerId, isLocalPlayer);
                        }


                        if (playerBuff != null)
                        {
                            this.BuffManager.AddBuff(serverId, playerBuff);

                            if (player != null)
                            {
                                player.curActingBuffDatava = buff;
                            }

                            // The buff icon is shown only while the first-person view is watching
                            // this player.
                            if (CombatViewerManager.Instance.ViewType == ViewerType.First && CombatViewerManager.Instance.targert != null && CombatViewerManager.Instance.targert.ID == playerId)
                            {
                                EventNotify.Broadcastmsg((ushort)ENotifyEvent.AddBuff, buff);
                            }
                        }
                    }
                    else
                    {
                        UavBuffBase playerBuff = this.BuffManager.GetBuffByServerId(serverId);
                        if (playerBuff != null)
                        {
                            playerBuff.Finish();
                            // The entry is removed only once Finish leaves the buff over.
                            if (playerBuff.IsOver)
                            {
                                this.BuffManager.RemoveBuff(serverId);
                            }

                            if (player != null)
                            {
                                player.curActingBuffDatava = null;
                            }

                            if (CombatViewerManager.Instance.ViewType == ViewerType.First && CombatViewerManager.Instance.targert.ID == playerId)
                            {
                                EventNotify.Broadcastmsg<Uavbuffdata>((ushort)ENotifyEvent.AddBuff, null);
                            }
                        }
                    }
                }
            }
            else
            {
                // For the local player's own buff, LimitManager applies or removes it, and the
                // refresh carries the buff and its new state.
                if (isActice)
                {
                    LimitManager.Instace.SetBuff(buff);
                }
                else
                {
                    LimitManager.Instace.RemoveBuff(buff);
                }
                EventNotify.Broadcastmsg((ushort)ENotifyEvent.RefreshRemainSacke, buff, isActice);
            }
        }


        /// <summary>
        /// Layout: 0 state, 1 player id, 2 buffClass. Class 0 carries the player's new max and
        /// current HP at 3 and 4, plus UAV values at 5 and 6 when the player's controller has a
        /// UAV. Any other class treats state as an item parameter id and, for the local player
        /// only, adds the property.
        /// </summary>
        protected void RefreshProperty(object[] data)
        {
            int state = (int)data[0];
            int playerID = (int)data[1];
            int buffClass = (int)data[2];
            if (buffClass == 0)
            {
                FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(playerID);
                BasicController Bc = BasicController.Get(playerID);
                player.maxHp = (int)data[3];
                player.curHp = (int)data[4];
                if (Bc != null && Bc.uav != null)
                {
                    UavFightData uav = UavFightDataManager.Inst.GetUavData(Bc.uav.ID);
                    uav.maxHp = (int)data[5];
                    uav.curHp = (int)data[6];
                }
            }
            else
            {
                Itemparameter buffData = VirtualData.Inst.itemp.GetDataByID(state);
                if (playerID == PhotonNetwork.player.ID)
                {
                    BufferTotalAddition.Instance.AddProperty(state);
                    // Except for item type 1002, every entry in the first-person cache's temp
                    // dictionary refreshes its data after the property is added.
                    if (buffData.type != 1002)
                    {
                        foreach (var item in CombatTool.firstCache.tempDic.Values)
                        {

                            item.RefreshData();
                        }
                    }
                }
            }
        }
    }
}
