/*
 * Orders shop items ascending by shop BuyType, then item quality, id and weaponsoft; a null item
 * sorts before a non-null one.
 */
using UnityEngine;

/// <summary>
/// 根据 优惠 品质 编号 排序
/// </summary>
public class NewShopComparison
{
    public int Compare(NewShopItem x, NewShopItem y)
    {
        if (x == null)
        {
            if (y == null)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
        if (y == null)
        {
            return 1;
        }
        // Subtraction gives the ascending sign: BuyType 2 against 5 gives -3, so x sorts first.
        // Each later key only breaks ties left by the earlier ones.
        int result = x.ShopData.BuyType - y.ShopData.BuyType;
        if (result == 0)
        {
            result = x.Data.quality - y.Data.quality;
        }
        if (result == 0)
        {
            result = x.Data.id - y.Data.id;
        }
        if (result == 0)
        {
            result = x.Data.weaponsoft - y.Data.weaponsoft;
        }
        return result;
    }
}
