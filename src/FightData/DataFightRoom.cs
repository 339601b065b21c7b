/*
 * Tracks round counts and the remaining round time by storing a server-supplied tick together with
 * the moment it was received.
 */
using System;

namespace FightData
{
    public class DataFightRoom
    {
        public int roundTotal = 1;
        public int curRound = 1;
        public int mCurTimeTick = 0;
        public int gameReadyTime = 0;
        //刷新时会更正当前tick为服务器的tick，
        //当前会话开始时，此地方也会记录服务器的时间戳，每次读取当前时间是，都读取服务器tick时间戳与当前的时间间隔。
        long curRoundStartTick;

        public int curTimeTick
        {
            get
            {
                return mCurTimeTick;
            }
            // Setting the value also restamps curRoundStartTick with the current UTC ticks, so
            // elapsed time is measured from this assignment.
            set
            {
                mCurTimeTick = value;
                //缓存当前时间（客户端当前时间）
                RecordCurSystemtime();
            }
        }

        void RecordCurSystemtime()
        {
            curRoundStartTick = DateTime.UtcNow.Ticks;
        }

        /// <summary>
        /// Subtracts DateHandle.GetTimeStampSec of the stored start tick from the stored tick and
        /// clamps the result at 0; for example, 60 minus 75 gives 0.
        /// </summary>
        public int GetSurCurRoundTime()
        {
            int surplusTime = mCurTimeTick - (int)DateHandle.GetTimeStampSec(curRoundStartTick);
            return (surplusTime < 0 ? 0 : surplusTime);
        }
    }
}
