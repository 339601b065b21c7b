/*
 * Reads a gift bag definition from a NetBitStream in a fixed order: nine integers, three strings,
 * then a count followed by that many item id and amount pairs.
 */
using System.Collections.Generic;
using CS.Net;
using UnityEngine;
using CSUI.Core;


/// <summary>
/// 礼包证实数据
/// </summary>
public class ShopGiftData
{
    public int ShopGiftbagId;//礼包ID
    public int requirement;//限制类型
    public int reqnum;//数量
    public int quality;//品质
    public int classType;//小类
    public int SubClassType;//小类
    public int overlap;//是否可以叠加
    public int buytype;//购买方式
    public int canuse;//可否使用
    public string name;//名字
    public string Title;//标题
    public string description;//描述

    /// <summary>
    /// Parse appends without clearing, so an instance should be parsed only once.
    /// </summary>
    private List<ShopGiftDataList> _list=new List<ShopGiftDataList>();
    public List<ShopGiftDataList> list
    {
        get { return _list; }
    }

    public void Parse(NetBitStream bs)
    {
        ShopGiftbagId = bs.ReadInt();
        requirement = bs.ReadInt();
        reqnum = bs.ReadInt();
        quality = bs.ReadInt();
        classType = bs.ReadInt();
        SubClassType = bs.ReadInt();
        overlap = bs.ReadInt();
        buytype = bs.ReadInt();
        canuse = bs.ReadInt();
        name = bs.ReadString();
        Title = bs.ReadString();
        description = bs.ReadString(); 

        //SGI其他信息  包含在这个里面的是礼包里其他内容的信息
        int _boxDataCount = bs.ReadInt();
        // Every pair is read even when it is skipped, which keeps the stream aligned; pairs with
        // ItemId 0 are dropped.
        for (int _itr = 0; _itr < _boxDataCount; ++_itr)
        {

            ShopGiftDataList temp = new ShopGiftDataList();
            temp.ItemId = bs.ReadInt();
            temp.ItemNum = bs.ReadInt();
            //礼包 防止arraylist iself 空值不初始化
            if (temp.ItemId != 0)
                _list.Add(temp);
        }
    }


}
/// <summary>
/// One item id and amount contained in a gift bag.
/// </summary>
public class ShopGiftDataList
{
    public int ItemId;
    public int ItemNum;
}
