/// <summary>
/// Holds channel status texts fetched through LanguageManager once, when the class is first used,
/// so a later language change does not update them.
/// </summary>
public class NormalChannelConst {

    public static string ChannelUnblocked = LanguageManager.GetText(LanguageKey.GAMR_TIP_APPSTART_13);  //频道通畅
    public static string ChannelBusy      = LanguageManager.GetText(LanguageKey.NORMAL_CONST_CHANNEL_BUSY);  //该频道繁忙
    public static string ChannelFullHouse = LanguageManager.GetText(LanguageKey.NORMAL_CONST_FULL_HOUSE);  //该频道爆满
    public static string ChannelClose     = LanguageManager.GetText(LanguageKey.FIGHT_BTN_3);     //关闭



}
