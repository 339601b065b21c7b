/*
 * Ends an Anni round by decoding the server's packed result, stopping local control, showing the
 * result UI and resetting per-round state.
 */
using UnityEngine;
using System.Collections.Generic;

using ExitGames.Client.Photon;

using Combat.Controller;
using Fighting;

namespace Combat.Game
{
    public class CombatModeAnni  : CombatModeTRB
    {
        public CombatModeAnni()
            : base()
        {
        }

        protected override void RoundEnd(object[] data)
        {
            ResetTimer(zs);//清理助攻
            ResetTimer(_roundTimer);//回合计时清除
            ResetTimer(_waitTimer);
            // The assist, round and wait timers are reset before the state changes to RoundEnd.
            curState = RoundState.RoundEnd;
            int winInfo = (int)data[0];
            int teamANum, teamBNum; FightTeam winTeam;
            // data[0] packs three bytes: bits 16–23 hold the winning team, bits 8–15 team A's
            // number and bits 0–7 team B's. For example, 0x010302 gives winTeam 1, teamANum 3 and
            // teamBNum 2.
            teamANum = (winInfo >> 8) & 0xff;
            teamBNum = winInfo & 0xff;
            winTeam = (FightTeam)((winInfo >> 16) & 0xff);
            PhotonTool.round.aTeamNum = teamANum;
            PhotonTool.round.bTeamNum = teamBNum;
            PhotonTool.round.winTeam = winTeam;
            if (ctrl != null)
            {
                // Pausing both managers stops the local player's movement and actions until
                // something unpauses them.
                ctrl.moveMgr.pause = true;//停止控制
                ctrl.logicMgr.pause = true;//停止控制
            }
            EventNotify.Broadcastmsg((ushort)UiEvent.ShowFightVersusInfo, true);
            EventNotify.Broadcastmsg((ushort)UiEvent.FIGHTING_RESULTS);
            CombatManager.Inst.dropMgr.wpon.Cleanup();
            #region 观战结束变成留念
            System.Collections.Generic.Dictionary<int, Fighting.FightPlayerData> fps = CombatTool.playerCache.AllPlayer;
            foreach (var item in fps.Values)
            {
                // Every cached player, including those who were watching, is marked as no longer a
                // viewer.
                item.isViewer = false;
            }
            #endregion
            //触发时间轴
            ModeNotify.Broadcastmsg<object[]>(ModeEvent.TIMEMASTER, data);
            CombatManager.Inst.dropMgr.wpon.Cleanup();
            // The server-respawn flag, the buried bomb point (reset to -1) and smoke effects are
            // cleared for the next round.
            PhotonTool.round.serverReborn = false;//结束回合服务器重生
            GameStaticData.BombPointHasBury = -1;
            ClearSmokeEffect();
        }
    }
}
