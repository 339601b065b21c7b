/*
 * Adds head-level state to the parent mode CombatModeAth. It reads an extra per-player field
 * during enter-battle parsing, handles BecomeMonster events that change a player's head level and
 * award points, and scales the third-person head to match the level. Levels 1, 2 and 3 scale the
 * head object by 1, 2.5 and 3.5, and a death resets the level to 1 and the head visuals to normal.
 * The third-revive event applies the stored level again after a respawn, and Clear releases that
 * listener.
 */
using UnityEngine;
using Combat.Data;
using Fighting;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.SkinMgr.Model;

namespace Combat.Game
{
    public class CombatModeBigHead : CombatModeAth
    {
        public override void InitModelEvent()
        {
            base.InitModelEvent();
            // Registered here and released in Clear; the handler rescales the player's head from
            // the stored headLevel.
            ModeNotify.Add<int>(ModeEvent.BIG_HEAD_THIRD_REVIVE, OnBigHeadThirdRevive);
        }

        public override void Clear()
        {
            base.Clear();
            ModeNotify.Release<int>(ModeEvent.BIG_HEAD_THIRD_REVIVE, OnBigHeadThirdRevive);
        }
        
        private void OnBigHeadThirdRevive(int ownerid)
        {
            FightPlayerData p = CombatTool.playerCache.GetPlayer(ownerid);
            if (p != null)
            {
                BasicController bc = BasicController.Get(ownerid);
                ChangeHeadScale(bc, p.headLevel);
            }
        }

        /// <summary>
        /// Reads one extra slot after the base record. Base has already moved index past its 15
        /// slots, so i points at the head level, and index advances by one more even when the owner
        /// is -1.
        /// </summary>
        protected override bool EnterBattleInitPlayerData(int ownerID, object[] data, ref int index)
        {
            bool ret = base.EnterBattleInitPlayerData(ownerID, data, ref index);
            int i = index; index += 1;

            if (ownerID == -1)
            {
                return ret;
            }

            FightPlayerData player = CombatTool.playerCache.GetPlayer(ownerID);

            if (player != null)
            {
                // A null slot stores level 0, which ChangeHeadScale treats the same as level 1 and
                // scales by 1.
                int headLevel = data[i] != null ? (int)data[i] : 0;//大头level
                player.headLevel = headLevel;
            }

            return ret;
        }

        /// <summary>
        /// Base event handling runs first; only BecomeMonster is added here.
        /// </summary>
        protected override void OnEventCall(PhotonNetR code, object[] data)
        {
            base.OnEventCall(code, data);
            switch (code)
            {
                case PhotonNetR.BecomeMonster:
                    {
                        BigHeadInfo(data);
                    }
                    break;
            }
        }

        /// <summary>
        /// data is [player ID, new head level]. Before the new level is stored, the old level
        /// awards points: leaving level 2 adds 1 kill and 1 team point, and leaving level 3 adds 2
        /// of each, so a TeamA player at level 3 gives killNum +2 and aTeamNum +2. Every player's
        /// head is rescaled, but the buff UI is shown only for the local player.
        /// </summary>
        public void BigHeadInfo(object[] data)
        {
            int id = (int)data[0];
            int type = (int)data[1];//变大头级别

            FightPlayerData fp = CombatTool.playerCache.GetPlayer(id);
            if (fp != null)
            {
                if (fp.headLevel == 2)
                {
                    fp.killNum++;
                    if (fp.team == FightTeam.TeamA)
                        PhotonTool.round.aTeamNum++;
                    else if (fp.team == FightTeam.TeamB)
                        PhotonTool.round.bTeamNum++;
                }
                else if (fp.headLevel == 3)
                {
                    fp.killNum += 2;
                    if (fp.team == FightTeam.TeamA)
                        PhotonTool.round.aTeamNum += 2;
                    else if (fp.team == FightTeam.TeamB)
                        PhotonTool.round.bTeamNum += 2;
                }

                fp.headLevel = type;
                EventNotify.Broadcastmsg(UIMsg.REFRESH_TIME_LIMIT);
            }

            //提示对自己的变大
            if (id == ownerID)
            {
                EventNotify.Broadcastmsg<int>(CombatUI.BIG_HEAD_BUFF, type);
            }

            BasicController bc = BasicController.Get(id);

            ChangeHeadScale(bc, type);
        }


        protected override void OnPlayerRebornByOwnerID(int ownerID, FightTeam team, bool autoSelect)
        {
            base.OnPlayerRebornByOwnerID(ownerID, team, autoSelect);
        }

        /// <summary>
        /// After base death handling, the dead player's head is restored and its level reset to 1;
        /// if that player is local, the buff UI is set back to level 1.
        /// </summary>
        protected override void OnPlayerDieByOwnerID(PlayerDMG hurter, PlayerDMG killer)
        {
            base.OnPlayerDieByOwnerID(hurter, killer);
            BasicController bc = BasicController.Get(hurter.ownerID);
            DieClearBigHead(bc);
            FightPlayerData fp = CombatTool.playerCache.GetPlayer(hurter.ownerID);
            if (fp != null)
            {
                fp.headLevel = 1;
                if (hurter.ownerID == ownerID)
                {
                    EventNotify.Broadcastmsg<int>(CombatUI.BIG_HEAD_BUFF, 1);
                }
            }
        }

        /// <summary>
        /// Only a FightController whose current skin is a CombatSkinPersonThird is changed. Level 1
        /// shows headSm and hides the enlarged object, and higher levels hide headSm and show the
        /// scaled object. With no headSm the scaled object stays visible at every level.
        /// </summary>
        private void ChangeHeadScale(BasicController bc,int headlevel)
        {
            if (bc != null)
            {
                float s = 1;

                if (headlevel == 1)
                    s = 1.0f;
                else if (headlevel == 2)
                    s = 2.5f;
                else if (headlevel == 3)
                    s = 3.5f;

                FightController fightController = bc as FightController;
                if (fightController != null)
                {
                    CombatSkinPersonThird c = fightController.skinMgr.GetCurPerson() as CombatSkinPersonThird;
                    if (c != null)
                    {
                        // The last entry in joints is used as the head object to scale.
                        GameObject col = c.joints[c.joints.Length - 1].col.gameObject;
                        col.transform.localScale = Vector3.one * s;
                        col.SetActive(true);

                        if (c.headSm != null)
                        {
                            if (headlevel == 1)
                            {
                                c.headSm.gameObject.SetActive(true);
                                col.SetActive(false);
                            }
                            else
                            {
                                c.headSm.gameObject.SetActive(false);
                                col.SetActive(true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Undoes ChangeHeadScale on the same last-joint object: unit scale, hidden, and headSm
        /// shown again.
        /// </summary>
        private void DieClearBigHead(BasicController bc)
        {
            if (bc != null)
            {
                FightController fightController = bc as FightController;
                if (fightController != null)
                {
                    CombatSkinPersonThird c = fightController.skinMgr.GetCurPerson() as CombatSkinPersonThird;
                    if (c != null)
                    {
                        GameObject col = c.joints[c.joints.Length - 1].col.gameObject;
                        col.transform.localScale = Vector3.one;
                        col.SetActive(false);

                        if (c.headSm != null)
                        {
                            c.headSm.gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
    }
}
