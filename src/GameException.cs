/*
 * Holds static lookup tables of sprite and texture names indexed by position, a day-and-time
 * format string, and a helper that builds a kick-reason message. Callers index the arrays
 * directly, so their order and length define the mapping.
 */
using System.Collections.Generic;
using Combat.Game;

public class GameException
{

    /// <summary>
    /// Indexed by room type; an index past the last of the eight entries throws.
    /// </summary>
    public static string[] CreateRoom_TypeSprite = new string[]
    {
        "comm_1_icon_newguide_battleroom",
        "comm_1_icon_entertain_wurenji",
        "comm_1_icon_entertain_baopo",
        "comm_1_icon_entertain_battleroom",
        "comm_1_icon_specialwpon_battleroom",
        "comm_1_icon_entertain_juedou",
        "comm_1_icon_newguide_battleroom",
        "comm_1_icon_entertain_juedou"
    };
    /// <summary>
    /// A separate room-type icon table with nine entries, not aligned in order with
    /// CreateRoom_TypeSprite.
    /// </summary>
    public static string[] CreateRoom_TypeSpriteByVivi = new string[]{
        "comm_1_icon_newguide_battleroom",
        "comm_1_icon_newguide_battleroom",
        "comm_1_icon_specialwpon_battleroom",
        "comm_1_icon_newguide_battleroom",
        "comm_1_icon_entertain_battleroom",
        "comm_1_icon_entertain_battleroom",
        "comm_1_icon_entertain_juedou",
        "comm_1_icon_entertain_wurenji",
        "comm_1_icon_newguide_battleroom"
    };

    /// <summary>
    /// Each of the four LuckRanage tables below has four entries, so one tab index addresses all of
    /// them.
    /// </summary>
    public static string[] LuckRanage_TypeSprite = new string[]{
        "comm_1_tab_zs_lottery",
        "comm_1_tab_zz_lottery",
        "comm_1_tab_cl_lottery",
        "comm_1_tab_nd_lottery"
    };
    public static string[] LuckRanage_SelectBG = new string[]{
        "comm_1_tab_zz_child_selected_lottery",
        "comm_1_tab_zz_child_selected_lottery",
        "comm_1_tab_zz_child_selected_lottery",
        "comm_1_tab_nd_child_selected_lottery"
    };
    public static string[] LuckRanage_HighSprite = new string[]{
        "comm_1_icon_wpn01_tab_0",
        "comm_1_icon_wpn02_tab_0",
        "comm_1_icon_wpn02_tab_0",
        "comm_1_icon_nd_tab_0"
    };
    public static string[] LuckRanage_lowSprite = new string[]{
        "comm_1_icon_wpn01_tab_1",
        "comm_1_icon_wpn02_tab_1",
        "comm_1_icon_wpn02_tab_1",
        "comm_1_icon_nd_tab_1"
    };

    /// <summary>
    /// Only two entries here and in LuckRanage_Texturetitle, so indexes 2 and 3 valid for the tab
    /// tables throw on these.
    /// </summary>
    public static string[] LuckRange_Texture = new string[]{
        "mult_pic_smzb_lottery",
        "mult_pic_smzb_lottery"
    };

    public static string[] LuckRanage_Texturetitle = new string[]{
        "comm_1_word_smzb_lottery",
        "comm_1_word_skfb_lottery"
    };

    public static string[] Checkpoint_TypeSprite = new string[]
    {
        "comm_1_icon_newguide_battleroom",
        "comm_1_icon_athletics_battleroom",
        "comm_1_icon_entertain_battleroom",
        "comm_1_icon_newguide_battleroom",
        "comm_1_icon_specialwpon_battleroom"
    };

    public static string[] Chat_Type = new string[]
    {
        "mult_word_zhonghe_lt",
        "mult_word_gonghui_lt",
        "mult_word_zhandui_lt",
        "mult_word_fangjian_lt",
        "mult_word_siren_lt",
        "comm_1_icon_lb_lt",
		"mult_word_xitong_lt"
    };
    /// <summary>
    /// Arguments are days, then hours, minutes and seconds padded to two digits; for example, 1, 5,
    /// 3, 9 gives 1Day 05:03:09.
    /// </summary>
    public static string DATE_FORMAT = "{0}Day {1:D2}:{2:D2}:{3:D2}";

    /// <summary>
    /// Each list entry is a flag. A 1 at index 0 adds the first reason plus a newline, and a 1 at
    /// index 1 adds the second; other values or a shorter list add nothing, so an empty list gives
    /// an empty string. A null list throws.
    /// </summary>
    public static string GetKickReson(List<int> _list)
    {
        string _reson = string.Empty;
        if (_list.Count > 0 && _list[0] == 1)
        {
            _reson += LanguageManager.GetText(LanguageKey.GAME_TIP_KICKSOMEONEREASON_1)+"\n";
        }
        if (_list.Count > 1 && _list[1] == 1)
        {
			_reson += LanguageManager.GetText(LanguageKey.GAME_TIP_KICKSOMEONEREASON_2);
        }
        return _reson;
    }
}
