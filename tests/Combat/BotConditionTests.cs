/*
 * Drives a bot round through its condition setup and frame ticks to check that a kill-count win
 * condition read from the map ends the round for the right team exactly once. The map is parsed
 * from an XML row and placed in CombatModeBOT's static CurMap. The result is caught by a listener
 * on the shared BroadcastMsg instance under the BotResult key. The test calls Tick the way frames
 * would call Update. Because all of this state is static, the test clears it before the round and
 * again in a finally block.
 */
using System.Collections.Generic;
using System.Xml;
using Broadcast;
using Combat.Game;
using Fighting;
using UnityEngine;
using Xunit;

namespace Tests.Combat
{
    public class BotConditionTests
    {
        // The bot round as its Start makes its conditions (CreateCon) and its frames tick them (Update).
        sealed class BotRound : BOTManager
        {
            public void MakeConditions()
            {
                CreateCon();
            }

            public void Tick()
            {
                Update();
            }
        }

        static Aimap Map(string row)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<ROW>" + row + "</ROW>");
            Aimap map = new Aimap();
            map.Parse(doc.DocumentElement);
            return map;
        }

        static FightPlayerData Player(FightTeam team)
        {
            FightPlayerData player = new FightPlayerData();
            // Offsetting by the team's enum value gives each test player a distinct owner id.
            player.ownerID = 1000 + (int)team;
            player.team = team;
            return player;
        }

        [Fact]
        public void TheTeamWhoseKillsReachTheMapsNumberWinsTheRoundOnce()
        {
            // The map's first clearance is two kills; its other two slots are empty.
            CombatModeBOT.CurMap = Map("<player>1</player><clearance1>" + (int)BotWinCondition.KillNum + "</clearance1><data1>2</data1>");
            List<GameResult> results = new List<GameResult>();
            global::Broadcast.Callback<GameResult> onResult = r => results.Add(r);
            BroadcastMsg.Instance.AddListener<GameResult>(BOTMsg.BotResult.ToString(), onResult);
            PhotonTool.round.Clear();
            try
            {
                BotRound round = new GameObject("BOTManager").AddComponent<BotRound>();
                round.MakeConditions();
                Assert.Single(round.ConList);

                FightPlayerData a = Player(FightTeam.TeamA);
                FightPlayerData b = Player(FightTeam.TeamB);
                round.ShowKillEnemyPoint(a, b, 0, false);
                round.ShowKillEnemyPoint(b, a, 0, false);
                round.Tick();
                // One kill each leaves both teams below the map's two, so a tick broadcasts
                // nothing.
                Assert.Empty(results);

                round.ShowKillEnemyPoint(a, b, 0, false);
                round.Tick();
                // The extra tick after the win checks that the result is broadcast only once, not
                // again on each frame.
                round.Tick();
                Assert.Equal(GameResult.TeamA_Win, Assert.Single(results));
            }
            finally
            {
                BroadcastMsg.Instance.ReleaseListener<GameResult>(BOTMsg.BotResult.ToString(), onResult);
                PhotonTool.round.Clear();
                CombatModeBOT.CurMap = null;
                EngineHost.Reset();
            }
        }
    }
}
