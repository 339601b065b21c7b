/*
 * Free-for-all mode on CombatModeAth with paid respawn and rotating respawn points.
 * InitFirstPlayerData hides the supply points and collects every object tagged BioRevivePoint. A
 * respawn picks a point by (ownerID + killTotalCount) modulo the point count, so the spot shifts
 * as kills add up. In a "Person" room, a local score of 0 or less holds the respawn and opens the
 * buy-reborn UI; a later BUY_REBORN event retries it through DieWaitFinish. Server score events
 * overwrite player scores. Within this class, mCurrMyScore is assigned only in "Path" rooms.
 */
using System.Collections.Generic;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Data;
using static Combat.Data.CombatForm;
using Combat.Enum;
using Fighting;
using Photon;
using UI;
using UIFight.Part;
using UnityEngine;



namespace Combat.Game
{
    //------------------------------------------------------------
    public class CombatModePerson : CombatModeAth
    {
        public static int mInitScore = 3000;
        public static int mBaseScore = 100;
        /// <summary>
        /// Static, so it persists between matches. Send_EnterBattle sends it only in a "Person"
        /// room with fightData, and the respawn check reads it.
        /// </summary>
        public static int mCurrMyScore = 1000;

        public int[] mBioRevivePoint = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };  //暂时不用


        #region 变量
        /// <summary>
        /// 是否等待买活中
        /// </summary>
        public static bool mWaitBuyReborn = false;

        /// <summary>
        /// 击杀总数，用于计算复活点
        /// </summary>
        public int killTotalCount = 0;


        //复活点
        Other.PlayerPoint bioRevivePoint;
        /// <summary>
        /// Number of revive points found at init; it is the divisor in GetRevivePoint.
        /// </summary>
        public int bioRevivePointLength = 0;
        /// <summary>
        /// Null when the scene has no supply point root; otherwise it holds the points, each set
        /// inactive.
        /// </summary>
        private List<SupplyPoint> supplyPointList = null;

        public List<SupplyPoint> SupplyPointList { get { return this.supplyPointList; } }
        #endregion

        public override void InitFirstPlayerData()
        {
            // Cleared before base setup, so a held respawn from the previous match, kept in this
            // static flag, does not carry over.
            mWaitBuyReborn = false;

            base.InitFirstPlayerData();

            GameObject go = GameObject.Find(BattleNormalConst.SupplyPointName);
            if (go != null)
            {
                // With includeInactive true, already hidden points are collected too; each one is
                // then deactivated.
                SupplyPoint[] sp = go.GetComponentsInChildren<SupplyPoint>(true);
                this.supplyPointList = new List<SupplyPoint>();
                for (int i = 0; i < sp.Length; i++)
                {
                    this.supplyPointList.Add(sp[i]);
                    sp[i].gameObject.SetActive(false);
                }
            }

            //复活点
            bioRevivePoint = new Other.PlayerPoint();
            // Spots are stored in the teamb list whatever the team, because this mode sends team
            // None.
            GameObject[] spObjects = GameObject.FindGameObjectsWithTag("BioRevivePoint");
            if (spObjects != null)
            {
                for (int i = 0; i < spObjects.Length; i++)
                {
                    bioRevivePoint.teamb.Add(new Other.PlayerPoint.Point(spObjects[i].transform));
                }
            }
            // Taken from the array length, so it always matches the number of entries added to
            // teamb.
            bioRevivePointLength = spObjects.Length;
            RefreshRandomRevivePoint();
        }

        //复活点序号
        private void RefreshRandomRevivePoint()
        {
            // Identity order: for example, 3 points give {0, 1, 2}.
            mBioRevivePoint = new int[bioRevivePointLength];

            for (int i = 0; i < bioRevivePointLength; i++)
            {
                mBioRevivePoint[i] = i;
            }

        }


        private int GetRevivePoint()
        {
            // Example: ownerID 5, killTotalCount 7 and 4 points give (5 + 7) % 4 = 0, the first
            // point. Each counted kill moves the next respawn one point along.
            int rebornPointID = (ownerID + killTotalCount) % bioRevivePointLength;

            return rebornPointID;
        }



        public override void InitModelEvent()
        {
            base.InitModelEvent();

            // Paired with the Release in Clear, which passes the same handler so it is removed.
            ModeNotify.Add(ModeEvent.BUY_REBORN, OnBuyPlayerReborn);
        }

        public override void Clear()
        {
            base.Clear();

            ModeNotify.Release(ModeEvent.BUY_REBORN, OnBuyPlayerReborn);
        }

        public override void Init()
        {
            base.Init();

            // Set after base.Init, so this value replaces any mode type set there.
            PhotonTool.lastRoomData.ModeType = FightModeType.Prs;

            // The team totals shared with CombatModePerTeam are zeroed, so readers of those
            // statics see 0 in this mode.
            CombatModePerTeam.mATeamScore = 0;
            CombatModePerTeam.mBTeamScore = 0;
        }

        public override void Send_EnterBattle()
        {
            // No team in this mode; the value also goes out as the first payload element.
            PhotonTool.round.selfTeam = FightTeam.None;

            int score = ProxyQualifying.Instance.GetCurStageScore(); //当前竞技场所在关卡
            byte modetype = (VRManager._Mode == EVRMode.Normal) ? (byte)0 : (byte)1;
            string localName = GameProData.Inst().player.me.playerName;
            int localLevel = GameProData.Inst().player.me.level;
            int localIcon = GameProData.Inst().player.me.icon;

            // The score defaults to 1000. The stored score, game id and round are used only in a
            // "Person" room with fightData. Unlike the team mode, camp is neither read nor
            // applied.
            int localSocre = 1000;
            int gameId = 1;
            int round = 1;
            if (PhotonTool.lastRoomData.gameMode == "Person" && GameProData.Inst().DataManagerES.fightData != null)
            {
                localSocre = mCurrMyScore;
                gameId = GameProData.Inst().DataManagerES.fightData.gameId;
                round = GameProData.Inst().DataManagerES.fightData.round;
            }


            int countryFlagId = GameProData.Inst().player.me.CountryFlagId;
            CombatAddition.Addition tAddition = CombatAddition.SetSpecialItmeParameter();
            CombatAddition.SetTimelinessItemParameter(ref tAddition);
            byte type = (byte)GameProData.Inst().player.me.ISJudge;

            PhotonEventCall.SendToServer((byte)AssistCode.G10Enter, new object[]
            {
                PhotonTool.round.selfTeam, localName, score, localLevel, modetype,localIcon,Combat.Data.JudgePlayer.Inst.mode,
                tAddition.upHp + tAddition.upHpOnce,
                countryFlagId,
                type,localSocre,gameId,round
            });
        }


        //---------消息处理相关-----------------------------------------------------
        //---------分线程--------
        protected override void OnEventCall(PhotonNetR code, object[] data)
        {
            base.OnEventCall(code, data);

            switch (code)
            {
                // BuyChangeESScore sets one player's score; BattleChangeESScore carries both the
                // attacker's and the target's scores.
                case PhotonNetR.BuyChangeESScore:
                    OnChangeESScore(data);
                    break;
                case PhotonNetR.BattleChangeESScore:
                    OnBattleChangeESScore(data);
                    break;
                default:
                    break;
            }
        }

        protected override void OnGameStateAndGameProgerss(object[] data)
        {
            base.OnGameStateAndGameProgerss(data);
        }

        /// <summary>
        /// The empty override means the base round-end handling does not run in this mode.
        /// </summary>
        protected override void RoundEnd(object[] data)
        {

        }

        protected override void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect)
        {
            // 如果分数不够就弹出付钱复活界面
            if (PhotonTool.lastRoomData.gameMode == "Person")
            {
                // In a "Person" room, a score of 0 or less blocks the respawn: the loading screen
                // closes, the buy-reborn UI opens, the camera switches to third person, and the
                // method returns before a spawn point is taken. Other game modes skip this check.
                if (mCurrMyScore <= 0)
                {
                    mWaitBuyReborn = true;
                    LoadingScenceProgressManager.FinishLoadingScence();
                    EventNotify.Broadcastmsg(EventIDOption.BUY_REBONR_INIT_UI);
                    EventNotify.Broadcastmsg(ModeEventDefine.SwithCamera, Enum.ViewerType.Third, -1, -1f);
                    return;
                }
                else
                {
                    mWaitBuyReborn = false;
                }
            }

            //重新复活需要把相关的状态改变
            if (ownerID == this.ownerID && ctrl != null)
            {
                // Only the local fighter is reset: input is enabled, recoil and the last blocked
                // position are cleared, control goes to first person, and leftover movement is
                // zeroed.
                ctrl.notify.broadcast((ushort)EventID.INPUT_ENABLED, true, true);
                ctrl.recoil.Clear();
                ctrl.skinMgr.lastSkin.Clear();  //上一次的不可移动的位置清空
                ctrl.ctrlMode = CtrlMode.First;
                ctrl.motor.inputMoveDirection = Vector3.zero;
            }

            // The index depends on killTotalCount at this moment, so kills made while waiting
            // change the spot.
            int rebornPointID = GetRevivePoint();
            Other.PlayerPoint.Point pPoint = bioRevivePoint.teamb[rebornPointID];

            base.OnPlayerRebornByOwnerID(ownerID, team, autoSelect, pPoint, true);

            //重新复活需要把相关的状态改变
            if (ownerID == this.ownerID)
            {
                zr = PhotonTool.roundState == RoundState.Playing;
                EventNotify.Broadcastmsg(ModeEventDefine.RefreshBottomStatePanel);

                if (ctrl != null)
                {
                    ctrl.recoil.Clear();
                    // Movement and logic stay paused unless the round is Playing, so a respawn
                    // during the waiting phase leaves the player paused.
                    ctrl.moveMgr.pause = curState != RoundState.Playing;
                    ctrl.logicMgr.pause = curState != RoundState.Playing;
                }

                // Returns the camera to the normal view after the third-person switch used while
                // waiting to buy.
                EventNotify.Broadcastmsg(ModeEventDefine.SwithCamera, Enum.ViewerType.None, -1, -1f);
            }


            OnPlayerRebornOtherOption(ownerID, team);
        }


        void OnBattleChangeESScore(object[] data)
        {
            // Layout differs from the team mode: slot 5 is the target id and slot 6 the target's
            // new score. Both scores are assigned, not added.
            bool hasAttackBout = (bool)data[0];
            bool isSpecialHurt = (bool)data[1];
            int creditAddValue = (int)data[2];

            //攻击者ownerID 分数
            int attackOwnerID = (int)data[3];
            int attackScoreForAdd = (int)data[4];

            //被攻击者 分数
            int beAttackOwnerID = (int)data[5];
            int beAttackScoreForAdd = (int)data[6];

            var attacker = FightPlayerDataManager.Inst.GetPlayer(attackOwnerID);
            if (attacker != null)
            {
                attacker.score = attackScoreForAdd;
            }

            var beAttacker = Fighting.FightPlayerDataManager.Inst.GetPlayer(beAttackOwnerID);
            if (beAttacker != null)
            {
                beAttacker.score = beAttackScoreForAdd;
            }

            // This local ctrl hides the field of the same name and picks the controlled fighter's
            // id when one exists.
            FightController ctrl = CombatManager.Inst.GetCurCtrlTarget() as FightController;
            int myOwnerID = ctrl != null ? ctrl.player.ownerID : ownerID;

            //自己是攻击者
            if (attackOwnerID == myOwnerID)
            {
                // As attacker, the credit value goes to MISSION_COPY_PLAYER_REDUCTION; as target,
                // it goes to UI_CREDITS_ADD. Hitting oneself raises both.
                EventNotify.Broadcastmsg(EventIDOption.MISSION_COPY_PLAYER_REDUCTION, creditAddValue);
            }

            //自己是被攻击者
            if (beAttackOwnerID == myOwnerID)
            {
                EventNotify.Broadcastmsg(EventIDOption.UI_CREDITS_ADD, new object[] { creditAddValue, isSpecialHurt, hasAttackBout });
                if (PhotonTool.lastRoomData.gameMode == "Path")
                {
                    // Only in "Path" rooms does the target's new score become the local score.
                    mCurrMyScore = beAttackScoreForAdd;
                    EventNotify.Broadcastmsg(EventIDOption.UI_PATH_SCORE);
                }
            }
        }

        void OnChangeESScore(object[] data)
        {
            // Payload: 0 player id, 1 new score. The id is compared with the mode's ownerID, not
            // the controlled fighter.
            int localOwnerID = (int)data[0];
            int localScore = (int)data[1];

            var player = Fighting.FightPlayerDataManager.Inst.GetPlayer(localOwnerID);
            if (player != null)
            {
                player.score = localScore;
            }

            if (localOwnerID == ownerID && PhotonTool.lastRoomData.gameMode == "Path")
            {
                mCurrMyScore = localScore;
                EventNotify.Broadcastmsg(EventIDOption.UI_PATH_SCORE);
            }
        }



        protected override bool EnterBattleInitPlayerData(int ownerID, object[] data, ref int index)
        {
            bool localFirst = base.EnterBattleInitPlayerData(ownerID, data, ref index);
            int curIndex = index;

            // One extra slot (score) per player, skipped before the offline check so later players
            // stay aligned; the team mode reads two.
            index += 1;//MAC当前没有添加称号，这是以前遗留的，应该不会出问题,分数数量

            //离线玩家没有加入这里
            if (ownerID == -1)
                return localFirst;

            //---分数-数量-积分--
            var fightData = CombatTool.playerCache.GetPlayer(ownerID);
            if (fightData != null)
            {
                // Roster kill counts are summed into killTotalCount, so the respawn rotation
                // starts offset by kills already made. For example, entries with 3 and 2 kills add
                // 5.
                killTotalCount += fightData.killNum;
                int curScore = data[curIndex] != null ? (int)data[curIndex] : 0;
                fightData.score = curScore;
                if (ownerID == this.ownerID && PhotonTool.lastRoomData.gameMode == "Path")
                {
                    mCurrMyScore = curScore;
                    EventNotify.Broadcastmsg(EventIDOption.UI_PATH_SCORE);
                }
            }

            return localFirst;
        }

        //计算分数
        protected override void CalculatePlayerSocre(PlayerDMG hurter, PlayerDMG killer)
        {
            //队友攻击
            if (hurter.team != FightTeam.None && hurter.team == killer.team)
                return;

            //受击玩家死亡数加一
            var player = FightPlayerDataManager.Inst.GetPlayer(hurter.ownerID);
            if (player != null)
            {
                player.deaths++;
                // killTotalCount rises once per death of a known victim, which advances
                // GetRevivePoint by one point.
                killTotalCount++;
            }
            //攻击玩家连杀数加一
            player = FightPlayerDataManager.Inst.GetPlayer(killer.ownerID);
            if (player != null)
            {
                player.keepKillNum++;
                player.killNum++;
            }
            EventNotify.Broadcastmsg(EventIDOption.UI_COM, GetPlayerACERank());

            CalculateAthRoundData(hurter, killer);
        }


        /// <summary>
        /// Handler for BUY_REBORN; it respawns through DieWaitFinish.
        /// </summary>
        protected void OnBuyPlayerReborn()
        {
            DieWaitFinish();
        }
        protected override void DieWaitFinish()
        {
            // Nothing happens once the match has fully ended. Otherwise the state is forced to
            // Playing first, so the pause flags set after spawning come out cleared. The respawn
            // runs the score check again.
            if (curState != RoundState.TotalEnded)
            {
                curState = RoundState.Playing;
                OnPlayerRebornByOwnerID(ownerID, PhotonTool.round.selfTeam, true);
            }
        }


    }

}
