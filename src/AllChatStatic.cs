/*
 * Constants for horn chat: the horn item id and the diamond cost per message.
 */
using UnityEngine;

public class AllChatStatic
{
    public static int HornItemId = 8010101;
    public static int HornChatCostDiamond = 10;

}
