/*
 * Tracks heartbeat timing for one connection with a send timestamp in UTC ticks, a success flag
 * and the last ping value; the interval defaults to 5000 and Clear restores it.
 */
using System;

namespace CS.Net.Reveive
{
    public  class NetPing
    {
        /// <summary>
        /// 心跳间隔
        /// </summary>
        public int heartFps = 5000;

        /// <summary>
        /// 成功
        /// </summary>
        public bool Success
        {
            get;
            set;
        }
        /// <summary>
        /// 接受
        /// </summary>
        public long receiveTimeStamp;

        /// <summary>
        ///是否重连
        /// </summary>
        public bool reconnecting=false;

        public NetPing()
        {
            // Starts the timestamp at construction, so the first UpdatePing measures from here.
            RefreshTimeStamp();
        }

        /// <summary>
        /// 上次发送信息
        /// </summary>
        public long perHeartSendTimeStamp;
        public int pingValue
        {
            get;
            set;
        }

      /// <summary>
      /// While Success is false, pingValue becomes what __DateTime.GetTimeStampMs returns for the
      /// stored ticks; once Success is true, the timestamp restarts instead and pingValue stays as
      /// it was.
      /// </summary>
      public void UpdatePing()
        {
            if (Success == false)
            {
                pingValue =(int) __DateTime.GetTimeStampMs(perHeartSendTimeStamp);
            }
            else
            {
                perHeartSendTimeStamp = System.DateTime.UtcNow.Ticks;
            }
        }    
            /// <summary>
        /// 刷新时间戳
        /// </summary>
        public void RefreshTimeStamp(){
            perHeartSendTimeStamp = System.DateTime.UtcNow.Ticks;    
        }

      public void Clear(){
          heartFps = 5000;
          Success  = false;
          pingValue = 0;
          RefreshTimeStamp();
      }    
    }
}
