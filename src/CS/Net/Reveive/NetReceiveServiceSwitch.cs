/*
 * Applies one server feature switch to client state. The packet holds a player id, a switch number
 * and a state value, read in that order, and the switch number picks which flag takes the state.
 * Some switches write to the static GameStaticData and others to the local player record in
 * GameProData, so other code reads them from there rather than from this object. A switch number
 * with no case leaves every flag as it was.
 */
namespace CS.Net.Reveive
{
    /// <summary>
    /// 更新总开关有关的字段
    /// </summary>
    class NetReceiveServiceSwitch
    {
        /// <summary>
        /// Holds the packet this object was built from; decoding works on the stream made from the
        /// constructor argument.
        /// </summary>
        private NetPacket pack;
        /// <summary>
        /// All decoding happens in the constructor, so constructing the object is what applies the
        /// switch.
        /// </summary>
        public NetReceiveServiceSwitch(NetPacket pack)
        {
            this.pack = pack;

            NetBitStream _NetBitStream = new NetBitStream();
            _NetBitStream.BeginRead(pack);

            // Read only to advance the stream; the switch number comes right after it.
            int playerID = _NetBitStream.ReadInt();

            int sit = _NetBitStream.ReadInt();

            //	判断状态 
            int state = _NetBitStream.ReadInt();

            // The switch number chooses the target flag, and state is the value written to it.
            switch (sit)
            {
                case 17://分享 
                    GameProData.Inst().player.me.ISopenShare = state;
                    break;
                case 20://显示VIP图标
                    // Any state other than 1 turns the VIP icon off.
                    GameProData.Inst().player.me.IsShowVipIcon = state == 1;
                    break;
                // State 1 shows the country icon and 2 shows the guild icon; any other value, such
                // as 0, fails both comparisons and hides both.
                case 21://显示国家or公会
                    GameStaticData.IsShowCountryIcon = state == 1;
                    GameStaticData.IsShowGuildIcon = state == 2;
                    break;
                case 22://匹配进入等级限制
                    GameStaticData.EnterQualifyingLv = state;
                    break;
                case 24://终身卡
                    GameStaticData.IsRechargeForverCard = state == 1;
                    break;
                case 26://月卡
                    // States 1 and 3 show the window; for example 0 or 2 hide it.
                    if (state == 1 || state == 3)
                    {
                        GameStaticData.IsShowWinSELMELIN = true;
                    }
                    else
                    {
                        GameStaticData.IsShowWinSELMELIN = false;
                    }
                    break;
                case 27://领取月卡时间
                    GameStaticData.IsShowMontchCardCollTime = state == 1;
                    break;
                //其他开关
                case 40:
                    // From here on the raw state integer is stored unchanged, so the code that
                    // reads each flag decides what its values mean.
                    GameStaticData.ShowFirstBtn = state;
                    break;
                case 41:
                    GameStaticData.OpenWeixin = state;
                    break;
                case 43:
                    GameStaticData.OpenAuction = state;
                    break;
                case 44:
                    GameStaticData.OpenMoreGame = state;
                    break;
                case 50:
                    GameStaticData.OpenAdvertise = state;
                    break;
                case 54:
                    GameStaticData.GetCashBtn = state;
                    break;
                case 55:
                    GameStaticData.OpenVideoRefreshBtn = state;
                    break;
                case 57:
                    GameProData.Inst().player.me.ISOtheropenShare = state;
                    break;
                case 58:
                    GameProData.Inst().player.me.IsOpenAdvertisingByReport = state;
                    break;
                case 59:
                    GameProData.Inst().player.me.AdvertisingType = state;
                    break;
                case 60:
                    GameProData.Inst().player.me.AdVideoON_OFF = state;
                    break;
                case 62:
                    GameProData.Inst().player.me.AdVideoType = state;
                    break;
                case 63:
                    GameProData.Inst().player.me.AdVideoByFreeDiamonType = state;
                    break;
                case 64:
                    GameProData.Inst().player.me.ShowParachuteGuideIcon = state;
                    break;
                case 65:
                    GameProData.Inst().player.me.AdVideoByRechargeUI = state;
                    break;
                 case 66:
                    GameProData.Inst().player.me.QualifyingRecruit = state;
                    break;
                case 67:
                    GameProData.Inst().player.me.PvpRecruit = state;
                    break;
                case 68:
                    GameProData.Inst().player.me.PopupVideo = state;
                    break;
                case 69:
                    GameProData.Inst().player.me.RedPacketByKill = state;
                    break;
                case 70:
                    GameProData.Inst().player.me.SkipByLoginBtn = state;
                    break;
                case 71:
                    GameProData.Inst().player.me.ShowAdvanced = state;
                    break;
                case 100:
                    // Unlike the other cases, this passes the switch number as well as the state
                    // to the helper.
                    GameStaticData.setAdverstiseType(sit, state);
                    break;

            }
        }
    }
}
