
/// <summary>
/// Static helpers that turn coin types and coin sources into text labels, plus a parity-based
/// behaviour value. SendToSdkBigdata maps each CoinSource to a two-part label, a category followed
/// by a detail, and GetCoinSource is shorthand for it. The IN and OUT members of a source generally
/// share one label, so a label names the activity but not the direction.
/// </summary>
public class SDKConst
{
    public static string GetCoinType(CoinType type)
    {
        // Gold gives the gold label, and every other CoinType, not only Diamond, gives the diamond
        // label.
        return type == CoinType.Gold ? "金币" : "钻石";
    }

    public static BigDataType GetBehaviour(int source)
    {
        // Uses the parity of source: even values give BigDataType 0 and odd values give 1, so 7
        // gives 1. A negative odd source gives -1, because the C# remainder keeps the sign.
        return (BigDataType)(source % 2);
    }

    public static string GetCoinSource(CoinSource source)
    {
        // Same as calling SendToSdkBigdata with its default result.
        return SendToSdkBigdata(source);
    }

    public static string SendToSdkBigdata(CoinSource source, BigDataResult result = null)
    {
        // Stays null for any CoinSource without a case below, so unmapped sources return null.
        string message = null;
        switch (source)
        {
            // Paired IN and OUT cases share one label; the first word is the category and the
            // second is the detail.
            case CoinSource.ELOGOP_PHOTON_FIGHT_IN:
            case CoinSource.ELOGOP_PHOTON_FIGHT_OUT:
                message = "PVP 普通";
                break;
            case CoinSource.ELOGOP_PHOTON_FIGHT_GK_IN:
            case CoinSource.ELOGOP_PHOTON_FIGHT_GK_OUT:
                message = "PVE 普通";
                break;
            case CoinSource.ELOGOP_PHOTON_FIGHT_BOSS_IN:
            case CoinSource.ELOGOP_PHOTON_FIGHT_BOSS_OUT:
                message = "PVE Boss";
                break;
            case CoinSource.ELOGOP_PHOTON_FIGHT_PW_IN:
            case CoinSource.ELOGOP_PHOTON_FIGHT_PW_OUT:
                message = "PVP 排位";
                break;
            case CoinSource.ELOGOP_TASK_IN:
            case CoinSource.ELOGOP_TASK_OUT:
                message = "任务 普通";
                break;
            case CoinSource.ELOGOP_ACTSQL_IN:
            case CoinSource.ELOGOP_ACTSQL_OUT:
                message = "活动 普通";
                break;
            case CoinSource.ELOGOP_STASK_REFRESH_IN:
            case CoinSource.ELOGOP_STASK_REFRESH_OUT:
                message = "任务 S刷新";
                break;
            // Three distinct shop sources map to the same label, so the label alone cannot tell
            // them apart.
            case CoinSource.ELOGOP_SHOP_SM_IN:
            case CoinSource.ELOGOP_SHOP_SM_OUT:
                message = "商店 普通";
                break;
            case CoinSource.ELOGOP_SHOP_IN:
            case CoinSource.ELOGOP_SHOP_OUT:
                message = "商店 普通";
                break;
            case CoinSource.ELOGOP_SHOP_SKIN_IN:
            case CoinSource.ELOGOP_SHOP_SKIN_OUT:
                message = "商店 普通";
                break;
            case CoinSource.ELOGOP_SHOP_REFRESH_IN:
            case CoinSource.ELOGOP_SHOP_REFRESH_OUT:
                message = "商店刷新 普通";
                break;
            case CoinSource.ELOGOP_HSHOP_REFRESH_IN:
            case CoinSource.ELOGOP_HSHOP_REFRESH_OUT:
                message = "商店刷新 荣誉";
                break;
            case CoinSource.ELOGOP_HSHOP_BUY_IN:
            case CoinSource.ELOGOP_HSHOP_BUY_OUT:
                message = "商店 荣誉";
                break;
            case CoinSource.ELOGOP_SHOP_BUYICON_IN:
            case CoinSource.ELOGOP_SHOP_BUYICON_OUT:
                message = "头像 普通";
                break;
            case CoinSource.ELOGOP_LOTT_IN:
            case CoinSource.ELOGOP_LOTT_OUT:
                message = "头像 普通";
                break;
            case CoinSource.ELOGOP_ITEM_USE_IN:
            case CoinSource.ELOGOP_ITEM_USE_OUT:
                message = "道具 头像";
                break;
            case CoinSource.ELOGOP_ITEM_SALE_IN:
            case CoinSource.ELOGOP_ITEM_SALE_OUT:
                message = "道具 头像";
                break;
            case CoinSource.ELOGOP_ITEM_BUY_IN:
            case CoinSource.ELOGOP_ITEM_BUY_OUT:
                message = "道具 普通";
                break;
            case CoinSource.ELOGOP_LIBAOMA_IN:
            case CoinSource.ELOGOP_LIBAOMA_OUT:
                message = "礼包码 普通";
                break;
            // The mail IN and OUT cases are written separately but give the same label.
            case CoinSource.ELOGOP_CSMAIL_IN:
                message = "邮件 普通";
                break;
            case CoinSource.ELOGOP_CSMAIL_OUT:
                message = "邮件 普通";
                break;
            case CoinSource.ELOGOP_LLLOGIN_IN:
            case CoinSource.ELOGOP_LLLOGIN_OUT:
                message = "活动 连续登入";
                break;
            case CoinSource.ELOGOP_QIANDAO_IN:
            case CoinSource.ELOGOP_QIANDAO_OUT:
                message = "活动 签到";
                break;
            case CoinSource.ELOGOP_CHONGZHI_IN:
            case CoinSource.ELOGOP_CHONGZHI_OUT:
                message = "充值 RMB";
                break;
            case CoinSource.ELOGOP_FTEAM_CREATE_IN:
            case CoinSource.ELOGOP_FTEAM_CREATE_OUT:
                message = "战队 创建";
                break;
            case CoinSource.ELOGOP_PATCH_BIND_IN:
            case CoinSource.ELOGOP_PATCH_BIND_OUT:
                message = "碎片 合成";
                break;
            case CoinSource.ELOGOP_FTEAM_EXP_USER:
                message = "战队 人数拓展";
                break;
            case CoinSource.ELOGOP_LABA_OUT:
                message = "道具 喇叭";
                break;
            case CoinSource.ELOGOP_CHAT_DIA_OUT:
                message = "道具 聊天";
                break;
            case CoinSource.ELOGOP_FTEAM_CHAT_DIA_OUT:
                message = "公会 宣传";
                break;
            case CoinSource.ELOGOP_TASK_GET:
                message = "任务 普通";
                break;
            case CoinSource.ELOGOP_TASK_REFRESH:
                message = "任务 刷新";
                break;
            // Gold and diamond variants of the same roll share a label, so the coin type has to be
            // reported separately, for example through GetCoinType.
            case CoinSource.ELOGOP_ROLL_ONE_GOLD_IN:
            case CoinSource.ELOGOP_ROLL_ONE_DIA_IN:
                message = "靶场 一次";
                break;
            case CoinSource.ELOGOP_ROLL_ONE_GOLD_OUT:
            case CoinSource.ELOGOP_ROLL_ONE_DIA_OUT:
                message = "靶场 一次";
                break;
            case CoinSource.ELOGOP_ROLL_TEN_GOLD_IN:
            case CoinSource.ELOGOP_ROLL_TEN_DIA_IN:
                message = "靶场 十次";
                break;
            case CoinSource.ELOGOP_ROLL_TEN_GOLD_OUT:
            case CoinSource.ELOGOP_ROLL_TEN_DIA_OUT:
                message = "靶场 十次";
                break;
            case CoinSource.ELOGOP_VIP_ACT_DIA_OUT:
                message = "vip 特权";
                break;
            case CoinSource.ELOGOP_VIP_DIA_GOLD_OUT:
                message = "vip 点金";
                break;
            case CoinSource.ELOGOP_SET_NICK_OUT:
                message = "昵称 修改";
                break;
            case CoinSource.ELOGOP_CLEAR_PW_TAOPAO:
                message = "排位赛 清空逃跑数据";
                break;
            case CoinSource.ELOGOP_USER_CREATE_IN:
                message = "排位赛 清空逃跑数据";
                break;
            case CoinSource.ELOGOP_USER_QUES_IN:
                message = "活动 问卷";
                break;
            case CoinSource.ELOGOP_USER_MARKET_DIA_IN:
            case CoinSource.ELOGOP_USER_MARKET_DIA_OUT:
                message = "商城 特色";
                break;
            case CoinSource.ELOGOP_USER_MARKET_RMB_IN:
            case CoinSource.ELOGOP_USER_MARKET_RMB_OUT:
                message = "商城 特色RMB";
                break;
            case CoinSource.ELOGOP_USER_FM_SET_NAME_OUT:
                message = "战队 改名";
                break;
            // Shares its label with ELOGOP_VIP_DIA_GOLD_OUT.
            case CoinSource.ELOGOP_VIP_DIA_GOLDIN:
                message = "vip 点金";
                break;
        }
        return message;
    }
}
