/*
 * Holds one shared, writable static integer, EquipTypeMain, starting at 1.
 */
using UnityEngine;

public class ItemsStatic
{
    public static int EquipTypeMain = 1;
}
