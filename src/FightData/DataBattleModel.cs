/*
 * Holds battle timing and round values: a round count that defaults to 5, total and current time
 * ticks, the current round, a post-death delay and flags for self-reborn and the UI countdown; the
 * properties simply wrap their private fields.
 */
namespace FightData
{
    public class DataBattleModel
    {
        // 玩家死亡之后的延时
        public int showReadyWinTime;

        public int totalRoundCount = 5;
        // 一共的战斗时间
        public int totalTimeTick;
        // 当前回合
        public int curRound;
        // 当前的回合时间
        private int _curTimeTick;

        private bool _isSelfReborn = false;

        public bool isShowUITimeDown = false;//是否开启了UI上的倒计时行为

        public int curTimeTick
        {
            get
            {
                return _curTimeTick;
            }
            set
            {
                _curTimeTick = value;
            }
        }

        public bool isSelfReborn
        {
            set { _isSelfReborn = value; }
            get { return _isSelfReborn; }
        }
    }
}
