/*
 * Runs the client side of the infection round mode: it turns server events into changes to the
 * shared player records, the local character, sounds and UI broadcasts. Events registered in
 * AddEvent come back through CheckEventForLuaByte, which passes each to its handler. The most
 * involved is OnBecomSuper, which turns a player into a monster form, swaps the local weapon and
 * raises the local human's damage multiplier when others change. OnSetTeam stores the local
 * player's type data in cacheData, and OnShowReadyWinEnd replays it through OnBecomSuper once the
 * ready window closes. Two timers are kept: a delayed ambient monster sound and the length of the
 * monster speed item.
 */
using System.Collections.Generic;
using static Common;
using ExitGames.Client.Photon;
using UnityEngine;
using Fighting;
using Interface.Fight;

public class ModelInf : BasicModelControl ,IBasicModel
{
    /// <summary>
    /// Backing field for isRoundStart. OnSetTeam sets it false when type data arrives and true when
    /// it doesn't; RoundEnd sets it true. OnShowReadyWinEnd replays cacheData only while it is
    /// false.
    /// </summary>
    private bool misRoundStart;
    /// <summary>
    /// Pending timer for the delayed ambient monster sound. DeleteSound removes it and sets it to
    /// null, so at most one is pending.
    /// </summary>
    TimerSystem.Timer monsterSound;
    /// <summary>
    /// Timer that ends the monster speed item. It is non-null only while the speed-up is active.
    /// </summary>
    TimerSystem.Timer monsterSpeedTime;
    /// <summary>
    /// Built in OnSetTeam in the same order OnBecomSuper reads: player id, hp, max hp, infection
    /// type, change type.
    /// </summary>
    object[] cacheData;

    private bool isRoundStart
    {
        get { return this.misRoundStart; }
        set { this.misRoundStart = value; }
    }

    public ModelInf()
    {
        // Constructing this model marks the shared room data as infection mode right away.
        PhotonTool.lastRoomData.ModeType = FightModeType.Inf;
    }

    public override void AddEvent()
    {
        base.AddEvent();

        // Each key registered here returns through EventForLuaString or CheckEventForLuaByte, so a
        // new event needs both a registration and a case.
        FightEventManager.Instance.RegisterEventForLua(EventKeyByte.BECOMESUPER);
        FightEventManager.Instance.RegisterEventForLua(EventKeyByte.REFRESH);
        FightEventManager.Instance.RegisterEventForLua("86");
        FightEventManager.Instance.RegisterEventForLua(EventKeyByte.GET_SUPPLY);
        FightEventManager.Instance.RegisterEventForLua(EventKeyByte.REFRESH_SUPPLY);
    }
    public override void EventForLuaString(string key, object[] data)
    {
        switch (key)
        {
            // Key "86" is handled here as a no-op, so it never reaches the base handler.
            case "86":
                
                break;
            default:
                base.EventForLuaString(key, data);
                break;
        }
    }

    /// <summary>
    /// Sends the four infection event bytes to local handlers. Every other key goes to the base
    /// model.
    /// </summary>
    public override void CheckEventForLuaByte(byte key, object[] data)
    {
        switch (key)
        {
            case EventKeyByte.BECOMESUPER:
                this.OnBecomSuper(data);
                break;
            case EventKeyByte.REFRESH:
                this.OnRefreshHp(data);
                break;
            case EventKeyByte.REFRESH_SUPPLY:
                this.OnRefreshSupply(data);
                break;
            case EventKeyByte.GET_SUPPLY:
                this.OnGetSupply(data);
                break;
            default:
                base.CheckEventForLuaByte(key, data);
                break;
        }
    }

    /// <summary>
    /// 进入战场 
    /// </summary>
    /// <param name="data"></param>
    public override void Recevie_EnterBattle(object[] data)
    {
        if (data == null)
        {
            return;
        }

        bool isSelf = false;
        // Each player takes 13 consecutive slots. The loop steps by 13 and reads up to slot i +
        // 12, so the array must hold whole 13-slot records. A null id in slot i skips that record.
        for (int i = 0; i < data.Length; i = i + 13)
        {
            //每个人有13个数据
            int playerId = data[i] != null ? (int)data[i] : -1;
            if (playerId == -1) //无效数据
            {
                continue;
            }

            // A null team defaults to 1. A null kill, death, score, hp or rank count defaults to
            // -1.
            int tmpTeam = data[i + 1] != null ? (int)data[i + 1] : 1;
            string skinId = data[i + 2] != null ? data[i + 2].ToString() : null;
            int infType = data[i + 3] == null ? -1 : (int)data[i + 3];
            int killNum = data[i + 4] != null ? (int)data[i + 4] : -1;
            int deaths = data[i + 5] != null ? (int)data[i + 5] : -1;
            int score = data[i + 6] != null ? (int)data[i + 6] : -1;
            int curHp = data[i + 7] != null ? (int)data[i + 7] : -1;
            int rank = data[i + 8] != null ? (int)data[i + 8] : -1;
            byte change = data[i + 9] != null ? (byte)data[i + 9] : (byte)0;
            int cardID = data[i + 10] != null ? (int)data[i + 10] : 0;
            int rankIcon = data[i + 11] != null ? (int)data[i + 11] : 0;
            
            // The team int is narrowed to a byte before the enum cast, so only its low 8 bits
            // count.
            FightTeam team = (FightTeam)((byte)tmpTeam);
            // The local player's Ready is sent at most once per call, after the loop, and only if
            // its record appears.
            if (playerId == PhotonNetwork.player.ID)
            {
                this.Log("Recevie_EnterBattle ", team);
                isSelf = true;
            }

            // SetFightPlayerData must run before the GetPlayer calls below, which write straight
            // into the record it sets up.
            SetFightPlayerData(playerId, team, skinId, infType, cardID); //战斗玩家数据

            Fighting.FightPlayerDataManager.Inst.GetPlayer(playerId).killNum = killNum;
            Fighting.FightPlayerDataManager.Inst.GetPlayer(playerId).deaths = deaths;
            Fighting.FightPlayerDataManager.Inst.GetPlayer(playerId).score = score;
            Fighting.FightPlayerDataManager.Inst.GetPlayer(playerId).curHp = curHp;
            Fighting.FightPlayerDataManager.Inst.GetPlayer(playerId).rank = rank;

            // The length is fixed for the whole message, so this is true for either every record
            // or none. When true, slots 11 and 12 are also stored as infection kills and survival.
            if (data.Length % 13 == 0)
            {
                int infKill = data[i + 11] != null ? (int)data[i + 11] : -1;
                int survive = data[i + 12] != null ? (int)data[i + 12] : -1;

                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerId).infKill = infKill;
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerId).survive = survive;


            }

            // Every record, local or not, sends event "89" with its id and hp.
            FightEventManager.Instance.DispatchEvent("89", new object[] { playerId, curHp});
        }

        if (isSelf)
        {
            //如果有自己,则进入界面
            EventNotify.Broadcastmsg(EventNotifyKey.enterBattleSceneFb);
            this.Send_Ready();
        }
    }

        /// <summary>
        /// 设置队伍列表
        /// </summary>
    public override void OnSetTeam(object[] data)
    {
        // Fixed layout: visitor id, play-animation flag, round state, duration, team A count and
        // team B count. A seventh slot, if present, holds the type data array.
        int visitorId = (int)data[0];
        bool isPlayAni = (bool)data[1];
        byte roundstate = (byte)data[2];
        int duration = (int)data[3];
        int aNum = (int)data[4];
        int bNum = (int)data[5];

        // Messages for other visitors are ignored, so round state and cached type data change only
        // for the local player.
        if (visitorId == PhotonNetwork.player.ID)
        {
            PhotonTool.roundState = (RoundState)roundstate;
            PhotonTool.round.aTeamNum = aNum;
            PhotonTool.round.bTeamNum = bNum;
            PhotonTool.round.roundTime = duration;

            EventNotify.Broadcastmsg(EventNotifyKey.enterBattleSceneStart);

            // The first message, with type data, opens a 10-second ready window. A later message
            // without it means the round has begun.
            if (data.Length > 6)
            {
                this.OnShowReadyWin(new object[] { 10 });
                object[] datas = (object[])data[6];
                //第6个数据是类型数据
                this.cacheData = new object[] { visitorId, datas[0], datas[1], datas[2], datas[3] };

                // This value is not used here. The same slot is cast again from cacheData[3] in
                // OnShowReadyWinEnd.
                EInfType infType = (EInfType)(int)datas[2];

                Modes selectmode2 = XmlsManager.Inst.modes.getDataById(PhotonTool.lastRoomData.modeID);
                // The countdown starts only when the remaining time is below the mode's limit
                // time, and cacheData must already be set by then.
                if (PhotonTool.round.roundTime < selectmode2.limitTime)
                {
                    //小于时间上限倒记时, this.cacheData要在这之前初始化先了
                    this.StartCountDownRoundTime(duration);
                }
                this.isRoundStart = false;
            }
            else
            {
                //第二次没有提供类型数据就是游戏开始了
                this.isRoundStart = true;
            }

            // Sent in both branches, once per local OnSetTeam.
            this.Send_GetRpcCache();
        }

    }
    /// <summary>
    /// 从服务器来的游戏开始
    /// </summary>
    /// <param name="data"></param>
    public override void OnGameStarFromServer(object[] data)
    {
        // Plays the pre-round announcement at once and schedules the countdown sound 15 units
        // later. The local wait countdown below also runs for 15.
        FightEventManager.Instance.DispatchEvent(FightEventDefine.PlayAudio, new object[] { "biomode_before" , 1});
        NewRoom.RoomManager.Inst.audiolst.TimingPlaySound("bio_countdown", 15);
        base.OnGameStarFromServer(data);

        // Unlocks spawning before the wait text and timer are set for the infection phase.
        Fighting.FightPlayerDataManager.Inst.UpdateSpawnedLocking(false);
        this.waitTimerContent = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI7);
        this.StartWaitCountDownTime(15);
        
    }

    /// <summary>
    /// 变生化能量
    /// </summary>
    /// <param name="data"></param>
    public void OnBecomSuper(object[] data)
    {
        Fighting.FightPlayerDataManager.Inst.UpdateSpawnedLocking(false);
        // The payload holds id, hp, max hp, infection type and change type. For the Attacked
        // change, slot 5 holds the damage array for DodamageForMonst.
        int playerID = (int)data[0];
        int hp = (int)data[1];
        int maxhp = (int)data[2];
        EInfType infType = (EInfType)(int)data[3];
        EInfChangeType change = (EInfChangeType)(int)data[4];

        // Only monster types take this branch. MonKiller goes to OnSomeOneBecomeMonKiller, and any
        // other type is ignored.
        if (GTool.IsMonType(infType))
        {
            // For the local player, the kill feed is cleared on every change except a bio
            // level-up.
            if (playerID == PhotonNetwork.player.ID) //防止变大兵击杀后，击杀着被聚焦到
            {
                if (change != EInfChangeType.BioLvUp)
                {
                    PhotonTool.pvp.uibase.whokill.Clear();
                }
            }

            // The monster map is shown only for a death transform or a mid-round conversion.
            if (change == EInfChangeType.LookDeath || change == EInfChangeType.MidwayBio)
            {
                EventNotify.Broadcastmsg(EventNotifyKey.ShowMonMap, true);
            }

            if (change == EInfChangeType.LookDeath)
            {
                //变身 播报声音
                FightEventManager.Instance.DispatchEvent(FightEventDefine.PlayAudio, new object[] { "biomode_appear" , 1});
            }
            else if (change == EInfChangeType.Attacked)
            {
                object[] damageDatas = (object[])data[5];
                this.DodamageForMonst(damageDatas, playerID);
            }

            // The player record is moved to TeamB with its new hp and type before the local-only
            // steps below run.
            FightPlayerData other = FightPlayerDataManager.Inst.GetPlayer(playerID);
            if (other != null)
            {
                FightPlayerDataManager.Inst.UpdateHp(playerID, maxhp, hp);
                other.InfType = infType;
                other.team = FightTeam.TeamB;
            }

            // The damage tally for this player restarts once they become a monster.
            FightDMGMgr.Inst.ResetByID(playerID);//变身了,个人伤害统计归零
            //变生化
            if (playerID == PhotonNetwork.player.ID)
            {
                EventNotify.Broadcastmsg(EventNotifyKey.SelfBecomeBio); //自己变大兵了
                EventNotify.Broadcastmsg(EventNotifyKey.BecomeBio);
                EventNotify.Broadcastmsg(EventNotifyKey.SelfInfTypeChange, infType);

                // Switching the skin id to the bio skin before ChangeToSuperType matters, because
                // that method reads the current skin id to get the monster attributes.
                FightSkada.skin.curSkin = FightSkada.skin.bio;
                NewRoom.RoomManager.Inst.ctrl.skin.skinid = NewRoom.RoomManager.Inst.ctrl.skin.skinIdBio;
                this.ChangeToSuperType(infType);
                GameStaticData.InitPlayerCustom(NormalConstCustom.InfType, (int)infType);

                BattleFightManager.Inst.curHp = hp;
               
                this.ChangeFireMove(true, true);
                GameStaticData.InitPlayerCustom(NormalConstCustom.TeamName, RoomMultiplayerMenuStrs.TeamBName);

                PlayerHpManager.Inst.allHide = false;
                // The local player's damage multiplier goes back to 1 once they are a monster.
                // Human-side bonuses from the branches below don't carry over.
                FightDataManager.GetSelf().damagePer = 1;
                EventNotify.Broadcastmsg(EventNotifyKey.PlayerBecomeHPChange); //玩家变身了,OnHP变化 更新HP显示

            }
            else if (change == EInfChangeType.LookDeath)//其他人死亡变身
            {
                // Any pending ambient sound is cancelled first, so repeated deaths leave one
                // timer, which plays 5 seconds (5000 ms) after the latest.
                if (this.monsterSound != null)
                {
                    this.DeleteSound();
                }
                this.monsterSound = TimerSystem.Inst.AddTimer(5000, this.PlaySound);

                //其他人的人形态第一次死亡变大兵后, 自己变大兵大兵攻击力增加99%, 目前共变4次
                if (FightDataManager.GetSelf().InfType == EInfType.HumanNormal && infType == EInfType.MonLv4)
                {
                    EventNotify.Broadcastmsg(EventNotifyKey.SelfInfTypeChange, EInfType.HumanNormal); //自己是人形态, 其他人大兵死亡触发
                    // Only when another player's death turns them into MonLv4 while the local
                    // player is still human. With a configured value of 99, the multiplier goes
                    // from 1 to 1.99.
                    FightDataManager.GetSelf().damagePer += this.GetAktIncValPerAtFirst(); //第一次大兵攻击力加成
                    EventNotify.Broadcastmsg(EventNotifyKey.SelfInfoChange, FightDataManager.GetSelf().damagePer); //更新攻击力倍率信息
                }
            }
            else if (change == EInfChangeType.Attacked && FightDataManager.GetSelf().InfType == EInfType.HumanNormal)
            {
                // Each time another player's monster grows by attacking while the local player is
                // human, the multiplier rises by the per-change value. For example, 1.99 plus 0.10
                // from a value of 10 gives 2.09.
                FightDataManager.GetSelf().damagePer += this.GetAtkIncValPerOnOtherChange(); //其他人大兵攻击主角人形态导致大兵成长主角攻击力增加
                EventNotify.Broadcastmsg(EventNotifyKey.SelfInfoChange, FightDataManager.GetSelf().damagePer); //更新攻击力倍率信息
            }

            EventNotify.Broadcastmsg(EventNotifyKey.OnHPChange);
            // Broadcasts the new hp under event "76" for every monster change, local or remote.
            FightEventManager.Instance.DispatchEvent("76", new object[] { playerID, hp });
        }
        else if (infType == EInfType.MonKiller) //如果有人代表生化杀手
        {
            this.OnSomeOneBecomeMonKiller(playerID, hp);
        }
    }

    /// <summary> 
    /// 收到自己已经死亡的信息
    /// </summary>
    public override void OnSelfDie()
    {
        base.OnSelfDie();
        // The speed item timer is removed on death without the RemoveSpeedUp and network notice
        // that OnMonsterSpeedTime sends.
        TimerSystem.Inst.Remove(this.monsterSpeedTime);

        EventNotify.Broadcastmsg(EventNotifyKey.ShowMonMap, false);
        EventNotify.Broadcastmsg(EventNotifyKey.PlayerBecomeHPChange);
        EventNotify.Broadcastmsg(EventNotifyKey.ChangeMonsterSpeedShow, false);
    }
	
    //别人变成杀手时的处理
    private void OnSomeOneBecomeMonKiller(int playerId, int hp)
    {
        EventNotify.Broadcastmsg(EventNotifyKey.PlayerBecomeHPChange);

        FightPlayerData other = FightPlayerDataManager.Inst.GetPlayer(playerId);
        if (other != null)
        {
            // Max hp is set equal to hp, so the killer form starts at full health.
            FightPlayerDataManager.Inst.UpdateHp(playerId, hp, hp);
            other.InfType = EInfType.MonKiller;
        }

        if (playerId == PhotonNetwork.player.ID)
        {
            this.ChangeToSuperType(EInfType.MonKiller);
            BattleFightManager.Inst.curHp = hp;
        }
        // SelfBecomeBio is broadcast here for any player, not only the local one.
        EventNotify.Broadcastmsg(EventNotifyKey.SelfBecomeBio);
    }

    /// <summary>
    /// Applies the damage array sent with an Attacked change. Slot 0 is damage, slots 1–3 are
    /// defence values, slot 4 is the headshot flag, slot 5 is the weapon, slot 6 is the killing
    /// owner and slot 7 is the hitting owner.
    /// </summary>
    public void DodamageForMonst(object[] data, int beHurtID)
    {
        PlayerDMG cursorDMG = PlayerDMG.New();
        PlayerDMG deadDMG = PlayerDMG.New();


        cursorDMG.ownerID  = (int)data[7];
        cursorDMG.ishead   = (bool)data[4];
        cursorDMG.dmg      = (int)data[0];
        cursorDMG.team     = FightDataManager.GetPlayerTeam(cursorDMG.ownerID);
        cursorDMG.name     = FightDataManager.GetPlayerName(cursorDMG.ownerID);

        deadDMG.ownerID    = (int)data[6];
        deadDMG.wponID     = (int)data[5];
        deadDMG.team       = FightDataManager.GetPlayerTeam(deadDMG.ownerID);
        deadDMG.name       = FightDataManager.GetPlayerName(deadDMG.ownerID);

        if (beHurtID == PhotonNetwork.player.ID)
        {
            Broadcast.BroadcastMsg.Instance.Broadcast(PLAYER_DAMAGE_MSG.MAIN_ROLE_DIE.ToString(),
                PhotonTool.lastRoomData.gameMode);
        }

        // Scores the hit as a kill: slot 6's owner is credited as killer and beHurtID as the one
        // killed.
        CheckSocre(new object[] { true, (bool)data[4], deadDMG.ownerID, beHurtID});

        FightDataManager.UpdateDefValue(cursorDMG.ownerID, (int)data[1], (int)data[2], (int)data[3]);
        FightDataManager.CalculateAC(cursorDMG.ownerID);

        // The defence values for the hitting owner are updated and its AC recalculated before the
        // damage record is stored.
        FightDMGMgr.Inst.UpdateRecord(deadDMG, cursorDMG, true);
    }

    /// <summary> 
    /// 达成杀人条件, 玩家变身后才触发判断
    /// </summary> 
    public override void CheckSocre(object[] data)
    {
        // The payload holds the kill flag, headshot flag, killer id and dead id. The kill flag is
        // read but doesn't gate anything below.
        bool isKill = (bool)data[0];
        bool isHead = (bool)data[1];
        int friId = (int)data[2];
        int deadId = (int)data[3];

        PhotonPlayer fVisitor = this.SearchPlayer(deadId);
        PhotonPlayer rVisitor = this.SearchPlayer(friId);

        FightPlayerData kTalent = Fighting.FightPlayerDataManager.Inst.GetPlayer(friId);
        FightPlayerData dTalent = Fighting.FightPlayerDataManager.Inst.GetPlayer(deadId);

        if (dTalent != null)
        {
            // Kill points come from the dead player's skin attributes for their team and type.
            // They are used unless the dead player was a MonKiller, which always counts 3.
            Character temp = Fighting.FightSkinManager.CheckSkinAtt(dTalent.skinID, dTalent.team, dTalent.InfType);
            if (rVisitor != null && kTalent != null)
            {
                // Example: a headshot kill on a MonKiller adds 1 to the kill streak and 3 kills,
                // then 25 score for the headshot and 15 more, because killNum is now at least 1.
                kTalent.keepKillNum++;
                if (dTalent.InfType == EInfType.MonKiller)
                {
                    kTalent.killNum += 3;
                }
                else 
                {
                    kTalent.killNum += temp.kill_points;
                }
                
                if (isHead)
                {
                    kTalent.score += 25;
                }
                if (kTalent.killNum >= 1)
                {
                    kTalent.score += 15;
                }

                // Only the local killer sends its new score total to the server.
                if (friId == PhotonNetwork.player.ID)
                {
                    CustomEventManager.SendToServer(104, new object[] {kTalent.score});
                }
            }

            // The dead player's deaths rise by the same amount the killer's kills rose.
            if (fVisitor != null && dTalent != null)
            {
                if (dTalent.InfType == EInfType.MonKiller)
                {
                    dTalent.deaths += 3;
                }
                else
                {
                    dTalent.deaths += temp.kill_points;
                }
            }
        }
    }

    /// <summary>
    /// Timer callback: plays the ambient monster sound once.
    /// </summary>
    void PlaySound()
    {
        FightEventManager.Instance.DispatchEvent(FightEventDefine.PlayAudio, new object[] { "biomode_around", 1 });

    }

    /// <summary>
    /// Removes the pending ambient sound timer if there is one. Safe to call more than once.
    /// </summary>
    void DeleteSound()
    {
        if (this.monsterSound != null)
        {
            TimerSystem.Inst.Remove(this.monsterSound);
            this.monsterSound = null;
        }
    }

    /// <summary> 
    /// 更新玩家所有Hp（处理roundstart时代码量偏多的问题）
    /// </summary> 
    public void OnRefreshHp(object[] data)
    {
        bool isSelf = false;
        // The payload is flat (id, hp) pairs. With an odd length, the last id gets hp 0. For
        // example, [5, 80, 7] sets player 5 to 80 and player 7 to 0.
        for (int i = 0; i < data.Length; i += 2)
        {
            int playerId = (int)data[i];
            if (!isSelf)
            {
                isSelf = playerId == PhotonNetwork.player.ID;
            }

            int curHp = 0;
            if (i + 1 < data.Length)
            {
                curHp = (int)data[i+1];
            }

            FightPlayerDataManager.Inst.UpdateHp(playerId, curHp);
        }

        // The model-wide hp update is broadcast only when the local player's id was among the
        // pairs.
        if (isSelf)
        {
            EventNotify.Broadcastmsg(EventNotifyKey.ModelUpdateHp);
        }
    }


    /// <summary> 
    /// 本地玩家 死亡完成
    /// </summary> 
    public override void OnSelfDieComplete()
    {
        // Death is handled only while the round state is Playing. At other times nothing happens.
        if (PhotonTool.roundState != RoundState.Playing)
        {
            return;
        }
        // If the local player can be reborn, they come back at once in monster form. If not, they
        // rejoin team A after a 3-second wait, and the base death handling runs.
        if (Fighting.FightPlayerDataManager.Inst.GetSelf().canReborn)
        {
            this.OnSelfRebornOnMonster();
        }
        else
        {
            this.waitTimerContent = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI10);
            this.StartWaitCountDownTime(3);
            GameStaticData.InitPlayerCustom(NormalConstCustom.TeamName, RoomMultiplayerMenuStrs.TeamAName);
            Fighting.FightPlayerDataManager.Inst.GetSelf().team = FightTeam.TeamA;

            base.OnSelfDieComplete();
        }
    }

    /// <summary> 
    /// 回合结束   其他角色看到 都算本地死亡
    /// </summary> 
    public override void RoundEnd()
    {
        // Resets per-round infection state: the local player's type back to human, damage
        // multiplier 1, and supplies hidden. isRoundStart is set true, so OnShowReadyWinEnd won't
        // replay stale cacheData.
        this.DeleteSound();
        GameStaticData.isShowWaittingOther = true; //返回上一界面  复活时是否显示等待界面标记
        Fighting.FightPlayerDataManager.Inst.UpdateSurvive();
        Fighting.FightPlayerDataManager.Inst.GetSelf().InfType = EInfType.HumanNormal; //战后归为人
        Fighting.FightPlayerDataManager.Inst.GetSelf().damagePer = 1f;

        NewRoom.RoomManager.Inst.SetSupplyLoistByHide(); //隐藏补给+关闭动画播放(动画、音效)
        this.isRoundStart = true;
        this.OnRefershTeam(null);
        EventNotify.Broadcastmsg(EventNotifyKey.PlayerBecomeHPChange); //玩家变身了,OnHP变化 更新HP显示
        EventNotify.Broadcastmsg(EventNotifyKey.ShowMonMap, false);
        EventNotify.Broadcastmsg(EventNotifyKey.OnTOXICStat2);
        EventNotify.Broadcastmsg(EventNotifyKey.ChangeMonsterSpeedShow, false);
        base.RoundEnd();

        // The damage tallies are cleared after the base round end, not before it.
        FightDMGMgr.Inst.Reset();
    }


    public override void OnTotalRoundEnd(object[] data)
    {
        base.OnTotalRoundEnd(data);

        // Forwards the total-end payload together with the stored win flag.
        EventNotify.Broadcastmsg(EventNotifyKey.IsWin, data, GameStaticData.PVPIsWin);
    }

    public override void OnSelfReborn()
    {
        // A type of -1 is written to the player custom properties before the human rebirth.
        Hashtable hashtable = new Hashtable();
        hashtable[NormalConstCustom.InfType] = -1;
        GameStaticData.InitPlayerCustom(hashtable);

        this.dataFightRoom.isSelfReborn = false;

        Fighting.FightPlayerDataManager.Inst.GetSelf().InfType = EInfType.HumanNormal; //人形态复活
        base.OnSelfReborn();
        EventNotify.Broadcastmsg(EventNotifyKey.OnClearHitMessage);
    }

    private void OnSelfRebornOnMonster()
    {
        // Reborn as MonLv1, unless the local player died as MonLv4, in which case they keep that
        // form. The monster map is shown only in the MonLv1 case.
        EInfType rebornType = EInfType.MonLv1;
        if (FightDataManager.GetSelf().InfType == EInfType.MonLv4) //大兵死亡回原
        {
            rebornType = EInfType.MonLv4;
        }
        else
        {
            EventNotify.Broadcastmsg(EventNotifyKey.ShowMonMap, true);
        }

        // Max and current hp both come from the bio skin's attributes for the chosen type, so the
        // reborn monster starts at full health.
        int copyhp = Fighting.FightSkinManager.CheckSkinAtt(NewRoom.RoomManager.Inst.ctrl.skin.skinIdBio, FightTeam.None, rebornType).hp;
        FightDataManager.GetSelf().maxHp = copyhp;
        FightDataManager.GetSelf().curHp = copyhp;
        FightDataManager.GetSelf().InfType = rebornType; //大兵态复活
        this.dataFightRoom.isSelfReborn = false;

        // Speed buffs are reset before firing and moving are enabled again.
        if (NewRoom.RoomManager.Inst.ctrl != null)
        {
            NewRoom.RoomManager.Inst.ctrl.controller.movement.ReSetSpeedBuff();
        }
        this.ChangeFireMove(true, true);
        NewRoom.RoomManager.Inst.onSelfReborn(null);

        EventNotify.Broadcastmsg(EventNotifyKey.SelfInfTypeChange, FightDataManager.GetSelf().InfType);
    }

    public override void ChangeSpawnedLocking(bool eFlag)
    {
        // The custom property is always written false, whatever the flag passed in.
        GameStaticData.InitPlayerCustom(NormalConstCustom.IsSpawnedLocking, false);
    }

    /// <summary>
    /// Equips the local player for a new form. Monster types move them to TeamB, store the monster
    /// weapon from the current skin's attributes and switch to it. MonKiller only adds its weapon
    /// set. Other types change nothing.
    /// </summary>
    public void ChangeToSuperType(EInfType infType)
    {
        FightRunData weapon = null;
        if (GTool.IsMonType(infType))
        {
            FightDataManager.SetTeamForOwner(PhotonNetwork.player.ID, FightTeam.TeamB);
            int skinid = FightWeaponManager.GetServerIdByInfType(infType);
            weapon = FightWeaponManager.SaveMonsterData(
                skinid,
                Fighting.FightSkinManager.CheckSkinAtt(NewRoom.RoomManager.Inst.ctrl.skin.skinid, FightTeam.None, infType));


            FightSkada.useWeapon.AddWeaponAtHand(weapon, true);
            FightSkada.useWeapon.ChangeHandToWeapon(weapon.serverID);

            FightTeam fight = FightTeam.TeamB;
            NewRoom.RoomManager.Inst.ctrl.FPS_TransitionWeapon(weapon.serverID, fight);
        }
        else if (infType == EInfType.MonKiller)
        {
            int skinid = FightWeaponManager.GetServerIdByInfType(EInfType.MonKiller);
            FightWeaponManager.AddWeaponsToPlayer(skinid, true);
        }
    }


    /// <summary>
    /// Shorthand for the shared player data manager.
    /// </summary>
    private FightPlayerDataManager FightDataManager
    {
        get { return FightPlayerDataManager.Inst; }
    }

    /// <summary>
    /// 使用道具，处理大兵加速道具
    /// </summary>
    /// <param name="data"></param>
    public override void UserPropItem(object[] data)
    {
        // Only the monster speed item is handled here. Every other item id goes to the base model.
        int vId = (int)data[0];
        if (vId == BattleNormalConst.MonsterSpeedID)
        {
            // Without stored item data for the speed item, nothing happens.
            PvePropUseData dat = FightDataManager.GetSpecData(BattleNormalConst.MonsterSpeedID);
            if (dat == null)
            {
                return;
            }

            // An active speed-up is ended before the new one starts, so a second use restarts the
            // timer instead of stacking.
            if (this.monsterSpeedTime != null)
            {
                this.OnMonsterSpeedTime();
            }
            // data1 holds seconds, scaled to milliseconds for the timer. addValue is a percentage:
            // 30 becomes a speed factor of 0.3.
            monsterSpeedTime = TimerSystem.Inst.AddTimer(dat.data1 * 1000, this.OnMonsterSpeedTime);
            NewRoom.RoomManager.Inst.ctrl.SpeedUP(dat.addValue / 100f, ESpeedUpType.Bio);
            NewRoom.RoomManager.Inst.ctrl.rpc.RPC_OtherEvent(new object[] { "86", PhotonNetwork.player.ID, true }); //"用户的速度道具", 玩家Id, true
            EventNotify.Broadcastmsg(EventNotifyKey.ChangeMonsterSpeedShow, true);
            NewRoom.RoomManager.Inst.ctrl.rpc.RPC_ZombieSpeedUP(new object[] { dat.data1, 0 });
        }
        else
        {
            base.UserPropItem(data);
        }

    }

    /// <summary>
    /// Ends the speed item: removes the bio speed-up and timer and tells others over RPC. The UI
    /// flag is cleared even when no timer was active.
    /// </summary>
    public void OnMonsterSpeedTime()
    {
        if (this.monsterSpeedTime != null)
        {
            NewRoom.RoomManager.Inst.ctrl.RemoveSpeedUp(ESpeedUpType.Bio);
            TimerSystem.Inst.Remove(monsterSpeedTime);
            NewRoom.RoomManager.Inst.ctrl.rpc.RPC_OtherEvent(new object[] { "86", PhotonNetwork.player.ID, false });//"用户的速度道具", 玩家Id, false
        }

        monsterSpeedTime = null;
        EventNotify.Broadcastmsg(EventNotifyKey.ChangeMonsterSpeedShow, false);
    }

    /// <summary>
    /// Reads the visitor id and speed flag from slots 1 and 2 but changes no state.
    /// </summary>
    public void ChangeMonsterSpeed(object[] data)
    {
        int visitorId = (int)data[1];
        bool isSpeedUp = (bool)data[2];
    }

    /// <summary> 
    /// 刷新补给 data[0] = 补给点
    /// </summary> 
    private void OnRefreshSupply(object[] data)
    {
        // Every entry in the payload is a supply point id, and each one is marked available.
        int point = 0;
        for (int i = 0; i < data.Length; i++)
        {
            point = (int)data[i];
            NewRoom.RoomManager.Inst.SetSupplyState(point, true);
        }

    }

    /// <summary> 
    /// 有人取得补给 data[0] = visitorId, data[1] = 补给点
    /// </summary> 
    private void OnGetSupply(object[] data)
    {
        // Marks the taken point unavailable and asks the map to redraw its supplies. The visitor
        // id is read but not used.
        int visitorId = (int)data[0];
        int point = (int)data[1];
        NewRoom.RoomManager.Inst.SetSupplyState(point, false);
        EventNotify.Broadcastmsg(EventNotifyKey.RefreshMapSupply);
    }

    private void BulletSupply()
    {
        // Refills the main and secondary weapons: spare ammo is recalculated from base data and
        // the clip is filled. A missing weapon slot is skipped.
        FightRunData main = NewRoom.RoomManager.Inst.ctrl.WeaponManager.useWeapon.GetWeaponAtHand(NormalEnumClass.WeaponSoft.Main);
        if (main != null)
        {
            main.leaveCartridge = FightVIPData.CalculateIniclipnum(main, main.BaseData);
            main.cartridge = main.perClip;
        }

        FightRunData sec = NewRoom.RoomManager.Inst.ctrl.WeaponManager.useWeapon.GetWeaponAtHand(NormalEnumClass.WeaponSoft.Secondary);
        if (sec != null)
        {
            sec.leaveCartridge = FightVIPData.CalculateIniclipnum(sec, sec.BaseData);
            sec.cartridge = sec.perClip;
        }
    }

    //=================================================
    //生化公式计算 
    //=================================================

    private float GetAktIncValPerAtFirst()
    {
        // Config values are whole percentages. For example, 99 gives 0.99, which is added to the
        // damage multiplier.
        return (float)XmlsManager.Inst.battle.GetValByKey("inf_atk_first") / 100;
    }

    private float GetAtkIncValPerOnOtherChange()
    {
        return (float)XmlsManager.Inst.battle.GetValByKey("inf_atk_per") / 100;
    }

    /// <summary>
    /// After the ready window closes, the local player's cached type data is replayed through
    /// OnBecomSuper, but only when the round hasn't started yet and the cached type is a monster
    /// type.
    /// </summary>
    public override void OnShowReadyWinEnd()
    {
        base.OnShowReadyWinEnd();
        if (!this.isRoundStart)
        {
            EInfType infType = (EInfType)(int)this.cacheData[3];
            if (GTool.IsMonType(infType))
            {
                this.OnBecomSuper(this.cacheData);
                this.WaitCountTimeFinish();
            }
        }
    }

    protected override void SendToCPlusServerGameWin(FightTeam team)
    {
        // Reports the win to the server with the game mode, the winning team as a byte and the
        // local player's infection type.
        new NetSendGameWin(CreateAndFastJoinManager.GameMode, (byte)team, (int)FightDataManager.GetSelf().InfType);
    }


    #region 中途加入
    /// <summary>
    /// 本地角色中途加入 转化成大兵
    /// </summary>
    public void OnMonJoinMidway()
    {
    }

    /// <summary>
    /// 本地角色中途 离开大兵状态
    /// </summary>
    public void OnMonLeftMidway()
    {
    }
    #endregion

    protected override void WaitCountTimeFinish()
    {
        base.WaitCountTimeFinish();
    }
}
