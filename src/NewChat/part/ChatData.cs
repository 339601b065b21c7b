namespace NewChat.part
{
    [System.Serializable]
    public class ChatData
    {
        public int type;//聊天的类型
        public int playerID;//玩家的ID
        public int targetID;//私聊时的目标ID
        public int icon;
        public int lv;
        public int vipLv;
        public int vipActive;
        public string name;
        public int time;
        public int sendMsgID;//聊天内容的ID
        public string message;//聊天内容
        public int exID;	//语音时长
        public int content_type;	//聊天内容的类型 0：文字 1：商品（武器外观传奇） 2：语音 3：斗魂 4:点赞 5:静态表情包
        private System.DateTime _dataTime;//聊天时间
        /// <summary>
        /// -1 marks an invalid ID.
        /// </summary>
        public int ID = -1;//ID -1 的是个无效ID
        public int isLine = 1;//是否在线，0为离线
        public int isFriend = -1;//是否是好友
        public string strfilepath = string.Empty;//录音文件的本地文件路径
        public string urlfilepath = string.Empty;//录音文件的服务器存放路径
        /// <summary>
        /// The timestamp is exposed through this property; SendSystemNotice sets it to the local
        /// time.
        /// </summary>
        public System.DateTime DateTime
        {
            get { return _dataTime; }
            set { _dataTime = value; }
        }
    }
}
