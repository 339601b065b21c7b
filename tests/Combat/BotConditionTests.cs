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
                Assert.Empty(results);

                round.ShowKillEnemyPoint(a, b, 0, false);
                round.Tick();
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

        // A fighter's record (FightDMGMgr.Record, which the bots' hits update): whom it hurt, as the panel of who
        // killed the player asks for it (GetMineHurter), lists its kill and the one it hurt once however often it is
        // asked, and its streak (KillNum) stays at the one kill.
        [Fact]
        public void AFightersHurtListLeavesItsStreakAsItIs()
        {
            FightDMGMgr.Record record = new FightDMGMgr.Record();
            PlayerDMG hurt = new PlayerDMG();
            hurt.ownerID = 1001;
            hurt.dmg = 30;
            record.AddHurt(hurt, false);
            PlayerDMG killed = new PlayerDMG();
            killed.ownerID = 1002;
            killed.dmg = 100;
            record.AddHurt(killed, true);

            Assert.Equal(2, record.GetMineHurter().Count);
            Assert.Equal(2, record.GetMineHurter().Count);
            Assert.Equal(1, record.KillNum);
        }
    }
}
