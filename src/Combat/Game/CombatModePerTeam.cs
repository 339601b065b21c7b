/*
 * Team score mode built on CombatModeUAVBase: it keeps static scores for the local player, the
 * local team and sides A and B, all filled from server data. On entry it sends the local profile
 * to the server, together with the stored score, game id and round. When the roster arrives,
 * EnterBattleInitPlayerData reads two extra slots per player: score, then team score. During play,
 * each BattleChangeESScore event overwrites the attacker's score and its side's total and raises
 * UI events. CalculatePlayerSocre keeps the local death and kill counts.
 */
using System.Collections.Generic;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Data;
using Combat.Enum;
using Fighting;
using Photon;
using UI;
using UIFight.Part;
using UnityEngine;



namespace Combat.Game
{
    //------------------------------------------------------------
    public class CombatModePerTeam : CombatModeUAVBase
    {
        public static int mInitScore = 0;    //暂时不用
        /// <summary>
        /// Static, so the value outlives a mode instance; it is set from score events and the
        /// roster, and Send_EnterBattle sends it back to the server.
        /// </summary>
        public static int mCurrMyScore = 0;
        /// <summary>
        /// Team score for the local player's side; it is updated only when the attacker shares the
        /// local player's team, or from the local roster entry.
        /// </summary>
        public static int mTeamScore = 0;
        /// <summary>
        /// Per-side totals. CombatModePerson.Init also zeroes these.
        /// </summary>
        public static int mATeamScore = 0;
        public static int mBTeamScore = 0;
        public static int mBaseScore = 100;    //每一波用的分数


        public override void Init()
        {
            base.Init();

            // Only the side totals are cleared; mCurrMyScore and mTeamScore keep their previous
            // values until the roster or a score event overwrites them.
            mATeamScore = 0;
            mBTeamScore = 0;
        }

        //---------消息处理相关-----------------------------------------------------
        //---------分线程--------
        protected override void OnEventCall(PhotonNetR code, object[] data)
        {
            // The base handles its codes first; this mode adds only BattleChangeESScore.
            base.OnEventCall(code, data);

            switch (code)
            {
                case PhotonNetR.BattleChangeESScore:
                    OnBattleChangeESScore(data);
                    break;
            }
        }

        //击杀怪物提示分数
        void OnBattleChangeESScore(object[] data)
        {
            // Payload layout for this mode: 0 round flag, 1 special-hit flag, 2 credit delta, 3
            // attacker id, 4 attacker's new total, 5 attacker side's new total, 6 target id. The
            // totals are assigned, not added.
            bool hasAttackBout = (bool)data[0];
            bool isSpecialHurt = (bool)data[1];
            int creditAddValue = (int)data[2];

            //攻击者ownerID 分数 和 队伍分数
            int attackOwnerID = (int)data[3];
            int attackScoreForAdd = (int)data[4];

            int attackTeamScore = (int)data[5];

            //被攻击者ownerID
            int beAttackOwnerID = (int)data[6];

            //刷新属性
            var selfPlayer = Fighting.FightPlayerDataManager.Inst.GetPlayer(ownerID);
            var attackPlayer = Fighting.FightPlayerDataManager.Inst.GetPlayer(attackOwnerID);

            if (attackPlayer != null)
            {
                attackPlayer.score = attackScoreForAdd;
                attackPlayer.teamScore = attackTeamScore;

                // A team other than TeamA or TeamB updates neither side total.
                if (attackPlayer.team == FightTeam.TeamA)
                {
                    mATeamScore = attackTeamScore;
                }

                if (attackPlayer.team == FightTeam.TeamB)
                {
                    mBTeamScore = attackTeamScore;
                }
            }


            FightController ctrl = CombatManager.Inst.GetCurCtrlTarget() as FightController;
            // If the current control target is a FightController, its player's id counts as "me";
            // otherwise the mode's ownerID does.
            int myOwnerID = ctrl != null ? ctrl.player.ownerID : ownerID;

            if (attackOwnerID == myOwnerID)
            {
                mCurrMyScore = attackScoreForAdd;
                EventNotify.Broadcastmsg<object[]>(EventIDOption.UI_CREDITS_ADD, new object[] { creditAddValue, isSpecialHurt, hasAttackBout });
            }

            // The team score follows the player found by the mode's ownerID, not the controlled
            // fighter, so a teammate's hit also refreshes it. If either record is missing,
            // mTeamScore is left unchanged.
            if (selfPlayer != null && attackPlayer != null && selfPlayer.team == attackPlayer.team)
            {
                mTeamScore = attackTeamScore;
            }

            // UI_SCORE is raised for every event, even when no stored value changed.
            EventNotify.Broadcastmsg(UI.EventIDOption.UI_SCORE);
        }

        //---------主线程--------
        public override void Send_EnterBattle()
        {
            int score = ProxyQualifying.Instance.GetCurStageScore(); //当前竞技场所在关卡
            // Builds the G10Enter payload of 13 positional elements in a fixed order, so inserting
            // or moving an entry shifts every later field.
            byte modetype = (VRManager._Mode == EVRMode.Normal) ? (byte)0 : (byte)1;
            string localName = GameProData.Inst().player.me.playerName;
            int localLevel = GameProData.Inst().player.me.level;
            int localIcon = GameProData.Inst().player.me.icon;

            // Defaults used without fightData: score 0, game 1, round 1. In that case selfTeam
            // keeps whatever value it already had.
            int localSocre = 0;
            int gameId = 1;
            int round = 1;
            int camp = 0;
            if (GameProData.Inst().DataManagerES.fightData != null)
            {
                localSocre = mCurrMyScore;
                gameId = GameProData.Inst().DataManagerES.fightData.gameId;
                round = GameProData.Inst().DataManagerES.fightData.round;
                camp = GameProData.Inst().DataManagerES.fightData.camp;
                string campValue = camp.ToString();
                // Camp 1 maps to TeamA; any other value, e.g. 0 or 2, maps to TeamB.
                PhotonTool.round.selfTeam = (campValue == "1") ? FightTeam.TeamA : FightTeam.TeamB;
            }

            int countryFlagId = GameProData.Inst().player.me.CountryFlagId;
            // The HP bonus sent is the sum of the permanent and one-shot boosts, taken after the
            // timed items are merged into tAddition.
            CombatAddition.Addition tAddition = CombatAddition.SetSpecialItmeParameter();
            CombatAddition.SetTimelinessItemParameter(ref tAddition);
            byte type = (byte)GameProData.Inst().player.me.ISJudge;

            PhotonEventCall.SendToServer((byte)AssistCode.G10Enter, new object[]
            {
                PhotonTool.round.selfTeam, localName, score, localLevel, modetype,localIcon,Combat.Data.JudgePlayer.Inst.mode,
                tAddition.upHp + tAddition.upHpOnce,countryFlagId,type,localSocre,gameId,round
            });
        }

        protected override bool EnterBattleInitPlayerData(int ownerID, object[] data, ref int index)
        {
            // The base reads the common fields and advances index; this mode then owns the next
            // two slots, score then team score.
            bool localFirst = base.EnterBattleInitPlayerData(ownerID, data, ref index);
            int curIndex = index;

            // Index moves past both slots before the offline check, so parsing stays aligned for
            // the next player even when this one (ownerID -1) is skipped.
            index += 2;//MAC当前没有添加称号，这是以前遗留的，应该不会出问题,分数数量

            //离线玩家没有加入这里
            if (ownerID == -1)
                return localFirst;

            //---分数-数量-积分--
            int curScore = 0;
            int curTeamScore = 0;

            var fightData = CombatTool.playerCache.GetPlayer(ownerID);
            if (fightData != null)
            {
                // A null slot counts as 0.
                curScore = data[curIndex] != null ? (int)data[curIndex] : 0;
                fightData.score = curScore;

                curTeamScore = data[curIndex + 1] != null ? (int)data[curIndex + 1] : 0;
                fightData.teamScore = curTeamScore;
            }

            // Compared with PhotonNetwork.player.ID. If fightData was missing, the local scores
            // are set to 0 here.
            if (ownerID == PhotonNetwork.player.ID)
            {
                mCurrMyScore = curScore;
                mTeamScore = curTeamScore;
                EventNotify.Broadcastmsg(EventIDOption.UI_SCORE);
            }

            return localFirst;
        }

        /// <summary>
        /// 计算杀人分数与击杀统计
        /// </summary>
        /// <param name="hurter">被击杀玩家</param>
        /// <param name="killer">击杀玩家</param>
        protected override void CalculatePlayerSocre(PlayerDMG hurter, PlayerDMG killer)
        {
            //队友攻击
            if (hurter.team != FightTeam.None && hurter.team == killer.team)
                return;

            //受击玩家死亡数加一
            var player = FightPlayerDataManager.Inst.GetPlayer(hurter.ownerID);
            // Reached only for cross-team kills or victims with team None. The victim's deaths and
            // the killer's streak and kill count each rise by one, then the ACE ranking is
            // rebroadcast.
            if (player != null)
            {
                player.deaths++;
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

        protected override System.Collections.Generic.List<int> GetWponPackgeByCustom()
        {
            // In room mode 216 the list comes from the saved package. Slots of 0 or less and
            // non-equipment entries are skipped, and only melee and main weapons are kept.
            // Example: slots [12, 0, 30] where 30 is another weapon class yield only the xml id of
            // 12.
            if (PhotonTool.lastRoomData.modeID == 216)
            {
                var list = PlayerWponPackge.GetWponPackgeByIndex();
                List<int> localWponList = new List<int>();

                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] > 0)
                    {
                        var data = EquipTool.GetCSEquipDataByServerID(list[i]);
                        if (data != null && data.type == CUSTOMTYPE.EQUIP)
                        {
                            var weapon = EquipTool.GetEquipuiDataByEquip(data.vXmlId);
                            WponSoft soft = (WponSoft)weapon.weaponsoft;

                            if (soft == WponSoft.Melee || soft == WponSoft.Main)
                            {
                                // Stores the xml id, not the server id held in the package.
                                localWponList.Add(data.vXmlId);
                            }
                        }
                    }
                }
                return localWponList;
            }
            else
            {
                // All other room modes use the base selection.
                return base.GetWponPackgeByCustom();
            }
        }
    }
}
