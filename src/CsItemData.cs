/*
 * Holds one item record: its id, count, display text, shop and purchase data. Its own type field
 * is separate from CSDataBase.type.
 */
using UnityEngine;

public class CsItemData : CSDataBase
{
    public int ItemId;
    public int Num;
    public CUSTOMTYPE type;
    public int quality;
    public int ShopGiftbagId;
    public int classType;
    public int SubClassType;
    public int IScanuse;
    public string name;
    public string spriteName;
    public string description;
    public int reqnum;
    public int buyType;
    public int buyPrice;
    public int batchuse;
    public int surplusTime;
    public int shopId;
}
