using Xunit;

namespace Tests.Combat
{
    public class BotConditionTests
    {
        [Fact]
        public void KillConditionWinsForTheTeamThatReachedTheNumber()
        {
            BOTConditionBase con = ConditionFactory.CreBotCondition((int)BotWinCondition.KillNum, 20);
            Assert.IsType<BOTCondition_WinNum>(con);
            Assert.Equal(20, con.ConNum);
            Assert.Equal(GameResult.TeamA_Win, con.Decide(20, 7));
            Assert.Equal(GameResult.TeamB_Win, con.Decide(12, 21));
        }

        [Fact]
        public void KillConditionKeepsPlayingBelowTheNumber()
        {
            BOTConditionBase con = ConditionFactory.CreBotCondition((int)BotWinCondition.KillNum, 20);
            Assert.Equal(GameResult.Gaming, con.Decide(19, 19));
        }

        [Fact]
        public void NoConditionForNone()
        {
            Assert.Null(ConditionFactory.CreBotCondition((int)BotWinCondition.None, 20));
        }
    }
}
